using System;
using System.IO;
using System.Reflection;

namespace AppLib.Settings
{
    /// <summary>
    /// Base of the settings classes: where the program keeps its configuration.
    /// </summary>
    [Serializable]
    public class CommonSettings
    {
        // GetEntryAssembly is null when unmanaged code, such as a test host, loaded this one.
        private static Assembly MainAssembly
        {
            get { return Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly(); }
        }

        /// <summary>
        /// ApplicationData\company\product\app of the main assembly, created when missing.
        /// </summary>
        public static string ProgramConfigCompanyAndProductAndAppPath
        {
            get
            {
                Assembly assembly = MainAssembly;
                string company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company;
                string product = assembly.GetCustomAttribute<AssemblyProductAttribute>().Product;
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    company, product, assembly.GetName().Name);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string GetAssemblyFileName()
        {
            return Path.GetFileName(MainAssembly.Location);
        }
    }
}
