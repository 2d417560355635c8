/*
 * Packs a list of files into one archive using System.IO.Packaging, optionally showing a progress
 * form while it works. Each source file becomes a part named by its bare file name and is copied
 * in 4 KB chunks with fast compression. Failures are logged and returned as false. The finally
 * block closes the progress form whichever way the method leaves.
 */
using System;
using System.IO;
using System.IO.Packaging;
using NLog;

namespace AppLib.Logging
{
    public class Zip
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Packs files into zip.
        /// </summary>
        /// <param name="targetFilename"></param>
        /// <param name="sourceFileNames"></param>
        public static bool Pack(string targetFilename, string[] sourceFileNames, bool showProgress)
        {
            PackForm progressForm = null;

            try
            {
                progressForm = showProgress ? PackForm.Show(targetFilename) : null;

                // A null or empty list returns false before any archive is created, and the
                // finally block still closes the form.
                if (sourceFileNames == null || sourceFileNames.Length == 0)
                    return false;

                // FileMode.Create overwrites an existing target. Disposing the package at the end
                // of the using writes the archive out.
                using (Package package = Package.Open(targetFilename, FileMode.Create))
                {
                    foreach (var sourceFileName in sourceFileNames)
                    {
                        // Read file in chunks and write to archive
                        string relFilename = Path.GetFileName(sourceFileName);
                        // Part URIs come from the file name alone, so two sources with the same
                        // name in different folders map to the same URI. CreatePart then throws,
                        // which lands in the catch.
                        PackagePart part = package.CreatePart(new Uri("/" + relFilename, UriKind.Relative), "application/octet-stream", CompressionOption.Fast);
                        using (FileStream source = File.OpenRead(sourceFileName))
                        {
                            using (Stream dest = part.GetStream())
                            {
                                byte[] buffer = new byte[4096];
                                int n = 0;

                                // Read returns 0 at end of file. Only the n bytes actually read
                                // are written, so a short final chunk adds no padding.
                                while ((n = source.Read(buffer, 0, buffer.Length)) > 0)
                                    dest.Write(buffer, 0, n);
                            }
                        }
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                string filesString = "";
                foreach (var sourceFileName in sourceFileNames)
                    filesString += ", " + sourceFileName;
                logger.Error("Pack files '{0}' to file '{1}' caused error '{2}'", filesString, targetFilename, ex.ToString());
                return false;
            }
            finally
            {
                if (progressForm != null)
                    progressForm.Close();
            }
        }
    }
}
