/*
 * Keeps the helper's user name, password and save-password flag in one shared instance, stored as
 * AES-encrypted XML in the program directory. Current calls Load on its first read and returns
 * that same object afterwards. Load starts from empty values and falls back to a new empty object
 * when the file cannot be read, decrypted or parsed. Save writes the three values as elements
 * under a Settings root, encrypts the XML with the same key and IV as Load, and logs write errors
 * without rethrowing them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace BasketballHelper
{
    /// <summary>
    /// 助手的本地设置，AES加密后保存在程序目录下的 GlobalConfig.SettingFileName
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// Set by the first read of Current and returned unchanged on every later read.
        /// </summary>
        private static AppSettings s_current;

        public AppSettings()
        {
            UserName = string.Empty;
            UserPassword = string.Empty;
            SavePassword = false;
        }

        public static AppSettings Current
        {
            get
            {
                if (s_current == null)
                {
                    s_current = Load();
                }
                return s_current;
            }
        }

        public string UserName { get; set; }

        public string UserPassword { get; set; }

        public bool SavePassword { get; set; }

        private static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalConfig.SettingFileName); }
        }

        //文件不存在或无法读取时返回空设置
        internal static AppSettings Load()
        {
            AppSettings settings = new AppSettings();
            try
            {
                // A missing file, a decryption failure, a missing element (the indexer then gives
                // null and InnerText throws) or a SavePassword text that bool.Parse rejects all
                // end in the catch below.
                string xml = CryptoUtil.AESDecrypt(File.ReadAllText(FilePath), GlobalConfig.AESKeySettings, GlobalConfig.AESIVSettings);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement root = doc.DocumentElement;
                settings.UserName = root["UserName"].InnerText;
                settings.UserPassword = root["UserPassword"].InnerText;
                settings.SavePassword = bool.Parse(root["SavePassword"].InnerText);
            }
            catch (Exception ex)
            {
                LogBO.MainLog.Info("读取设置失败, 使用空设置: " + ex.Message);
                // Replaces the partly filled object, so a file with a readable UserName but a bad
                // SavePassword yields all-empty settings, not a mix.
                settings = new AppSettings();
            }
            return settings;
        }

        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            // The writer is disposed before the text is encrypted, which flushes everything into
            // sb.
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                writer.WriteStartElement("Settings");
                // A null property is written as an empty element, so Load reads it back as an
                // empty string, not null.
                writer.WriteElementString("UserName", UserName ?? string.Empty);
                writer.WriteElementString("UserPassword", UserPassword ?? string.Empty);
                // Written as lowercase true or false, which bool.Parse in Load accepts.
                writer.WriteElementString("SavePassword", SavePassword ? "true" : "false");
                writer.WriteEndElement();
            }
            try
            {
                File.WriteAllText(FilePath, CryptoUtil.AESEncrypt(sb.ToString(), GlobalConfig.AESKeySettings, GlobalConfig.AESIVSettings));
            }
            catch (Exception ex)
            {
                LogBO.ExceptionLog.Error("保存设置失败", ex);
            }
        }
    }
}
