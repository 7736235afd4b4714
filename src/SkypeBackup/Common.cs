/*
 * Reads values from the application's appSettings section and holds program-wide text, links and
 * flags as static members. GetSettingValue first makes sure the section is encrypted in the config
 * file on disk. It then loads the section decrypted into m_keyValueCollection and looks up the
 * requested key there. A failure along the way yields null rather than an exception.
 */
using PrinoVex.SkypeBackup;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace SkypeBackup
{
    class Common
    {
        /// <summary>
        /// Holds the last appSettings collection loaded by decryptConfigSection. It starts empty,
        /// so GetSettingValue returns null until a load succeeds.
        /// </summary>
        public static KeyValueConfigurationCollection m_keyValueCollection = new KeyValueConfigurationCollection();
        /// <summary>
        /// Encrypt config section
        /// </summary>
        public static bool encryptConfigSection(string p_strSectName)
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                // If the named section does not exist, section is null, and the catch below
                // returns false.
                ConfigurationSection section = config.GetSection(p_strSectName);

                if (!section.SectionInformation.IsProtected)
                {
                    // Encrypts the section with the DPAPI-based provider and writes the whole
                    // config file back. The check above leaves an already protected file
                    // untouched.
                    section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                    section.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Full);
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Decrypt config section
        /// </summary>
        public static bool decryptConfigSection(string p_strSectName)
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                ConfigurationSection section = config.GetSection(p_strSectName);

                if (section.SectionInformation.IsProtected)
                {
                    // Decryption happens only in memory here and nothing is saved, so the file on
                    // disk stays encrypted.
                    section.SectionInformation.UnprotectSection();
                }
                // Copies the settings of this freshly opened configuration into the shared field,
                // where GetSettingValue reads them.
                m_keyValueCollection = config.AppSettings.Settings;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Get key value
        /// </summary>
        public static string GetSettingValue(string keyName)
        {
            string KeyValue = null;
            try
            {
                // The encrypt step runs before every lookup, so the first call rewrites the config
                // file in encrypted form, and the decrypt step then refills m_keyValueCollection.
                // Their return values are ignored, so a failed reload leaves the earlier
                // collection in place.
                encryptConfigSection("appSettings");
                decryptConfigSection("appSettings");
                ConfigurationSection section = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath).GetSection("appSettings");
                if (m_keyValueCollection.Count != 0)
                {
                    if (section.SectionInformation.IsProtected)
                    {
                        section.SectionInformation.UnprotectSection();
                    }
                    // An absent key yields a null element, and the exception from reading its
                    // Value is caught, so the method returns null.
                    KeyValue = m_keyValueCollection[keyName].Value;
                }
            }
            catch (Exception ex)
            {
            }
            return KeyValue;
        }

        #region Global_Variable
        internal static bool isFirst=false;
        public static string COMPANY = "PrinoVex ";
        public static string ProductName = "PrinoVex Skype Takeout";
        public static string AppName = "PrinoVex Skype Takeout ";
        public static string APPVERSION = "v3.0.0.0";
        public static string VERSION = "v3.0";
        public static string Camcel_Previous = "Are you sure that you want to close the application ?";
        public static string website = "http://www.vendor-site.example/skype-takeout";
        public static string Completed = "Completed";
        public static string Inprogress = "InProgress";
        public static string Enabled = "Enabled";
        public static string Disabled = "Disabled";
        public static string NotCompleted = "Failed";
        public static string WrongPass = "Wrong Password";
        public static string Stop = "Are you sure you want to stop the image converting process?";
        public static string AttachmentExtract = "Image converted successfully.";
        public static string EmptyFolder = "The current folder does not contain any image files.";
        public static string PreviousSettings = "Do you want save previous files and settings?";
        public static string RemoveAllFiles = "Do you want to remove all files?";
        /// <summary>
        /// These static fields are shared by all code in the process, so a value set by one form is
        /// seen by the next. IsDemo starts true, and the flags from here on otherwise start false.
        /// </summary>
        public static bool skip = false, stop = false;
        public static bool IsDemo = true;
        public static bool merge = false;
        public static bool IsDublicate = false;
        public static bool IsRemove = false;
        public static bool IsBack = false;
        public static bool IsEmpty = false;
        public static bool ConvertCall = false;
        public static string Product_URL = "http://www.vendor-site.example/skype-takeout";
        public static string Buy_URL = "http://www.vendor-site.example/skype-takeout";
        public static string Help_URL = "http://docs.vendor-site.example/skype-takeout/";
        #endregion
    }
}
