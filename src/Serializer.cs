/*
 * Writes objects to XML files and reads them back with XmlSerializer. Both methods catch every
 * exception, log it with the type and file name through the class's NLog logger, and report the
 * outcome as a bool, so callers test the result instead of handling exceptions.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NLog;

namespace AppLib
{
    public static class Serializer
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Writes obj to fileName as XML, overwriting the file.
        /// </summary>
        public static bool Serialize(Type type, string fileName, object obj)
        {
            try
            {
                // FileMode.Create truncates an existing file, so its old content is replaced, not
                // appended to.
                using (var fs = new FileStream(fileName, FileMode.Create))
                {
                    new XmlSerializer(type).Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("Serialize {0} to file '{1}' caused error '{2}'", type, fileName, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads obj back from fileName. On failure obj is left as it was.
        /// </summary>
        public static bool Deserialize<T>(string fileName, ref T obj)
        {
            try
            {
                // FileMode.Open throws when the file is missing, so loading a file that was never
                // saved returns false.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    obj = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("Deserialize {0} from file '{1}' caused error '{2}'", typeof(T), fileName, ex.ToString());
                return false;
            }
        }
    }
}
