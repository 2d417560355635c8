/*
 * Provides two settings stores. AppConfigProvider<T> keeps one cached T per closed generic type
 * and loads it lazily from AppConfig.config with XmlSerializer. SaveConfigData writes it back, and
 * both operations retry up to ten times with 100 ms pauses. AppLibSettings is a serializable
 * CommonSettings subclass that holds culture, address, port, credentials, login type and an
 * address history.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Threading;

namespace AppLib.Settings
{
    public class AppConfigProvider<T> where T : class
    {
        /// <summary>
        /// Every T resolves to this same file name.
        /// </summary>
        private static string _path = CommonSettings.ProgramConfigCompanyAndProductAndAppPath + "\\" + "AppConfig.config";
        private static T config;

        public static T GetConfigData
        {
            get
            {
                if (config == null)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        try
                        {
                            // A missing file is created holding a default T from
                            // Activator.CreateInstance, which needs a public parameterless
                            // constructor, and that object becomes the cached value.
                            if (!File.Exists(_path))
                            {
                                using (var fs = new FileStream(_path, FileMode.Create))
                                {
                                    var serializer = new XmlSerializer(typeof(T));
                                    config = Activator.CreateInstance<T>();
                                    serializer.Serialize(fs, config);
                                }
                            }
                            else
                            {
                                using (var fs = new FileStream(_path, FileMode.Open, FileAccess.Read))
                                {
                                    var serializer = new XmlSerializer(typeof(T));
                                    config = (T)serializer.Deserialize(fs);
                                    return config;
                                }
                            }
                        }
                        catch
                        {
                            // Exceptions are swallowed and retried. If all ten attempts leave
                            // config null, the getter returns null.
                            Thread.Sleep(100);
                        }

                        // This also ends the loop once a default object is assigned, even if
                        // writing it then threw.
                        if (config != null)
                            break;
                    }   
                }
                return config;
            }
        }

        /// <summary>
        /// Overwrites the file with the cached object. Returns false without writing when the file
        /// does not exist, so GetConfigData must have run first, and false when all ten attempts fail.
        /// </summary>
        public static bool SaveConfigData()
        {
            for (int i = 0; i < 10; i++)
            {
                bool isFail = false;

                try
                {
                    if (!File.Exists(_path))
                    {
                        return false;
                    }

                    // If a failure happens after this delete, no file is left, so the next attempt
                    // returns false at the existence check.
                    File.Delete(_path);

                    using (var fs = new FileStream(_path, FileMode.Create))
                    {
                        var serializer = new XmlSerializer(typeof(T));
                        serializer.Serialize(fs, config);
                    }
                }
                catch
                {
                    isFail = true;
                    Thread.Sleep(100);
                }

                if (!isFail)
                    return true;
            }

            return false;
        }
    }

    [Serializable]
    public class AppLibSettings : CommonSettings
    {
        public string Culture;
        public string Address;
        public uint Port;
        public string UserName;
        public string Password;
        public pclibCS.Connect.LnConnectType LoginType;
        public List<AddressHistoryItem> AddressHistory;

        public AppLibSettings() : base()
        {
            Culture = "en-US";
            Address = "127.0.0.1";
            Port = 7007;
            UserName = "Admin";
            Password = "2n";
            AddressHistory = new List<AppLibSettings.AddressHistoryItem>();
        }

        /// <summary>
        /// A field-only history entry, separate from the notifying Connect.AddressHistoryItem, used
        /// by AddressHistory and AddNewHistoryItem.
        /// </summary>
        [Serializable]
        public class AddressHistoryItem
        {
            public string Address;
            public AddressHistoryItem() { Address = ""; }
            public AddressHistoryItem(string address) { Address = address; }
        }

        public static string GetFileName()
        {
            return System.IO.Path.Combine(CommonSettings.ProgramConfigCompanyAndProductAndAppPath, CommonSettings.GetAssemblyFileName());
        }

        public void AddNewHistoryItem(string address)
        {
            // Appends without checking for duplicates, so the same address can appear more than
            // once.
            AddressHistory.Add(new AddressHistoryItem(address));
        }
    }
}
