/*
 * Every call reloads the config file from disk, so a value written by WriteConfigData is seen by
 * the next GetConfigData without any cache. Keys are matched through an XPath on
 * /configuration/appSettings/add. The file must already exist, since XmlDocument.Load throws
 * otherwise.
 */
using System.Reflection;
using System.Xml;

namespace HpEdge
{
    /// <summary>
    /// 读写程序自身配置文件（HpEdge.exe.config）中的 appSettings，文件中的其他内容原样保留
    /// </summary>
    public static class SystemConfig
    {
        public static string GetConfigData(string key, string defaultValue)
        {
            XmlElement setting = Setting(Load(), key);
            // A setting that is present but has no value attribute returns an empty string, not
            // the default.
            return setting == null ? defaultValue : setting.GetAttribute("value");
        }

        public static void WriteConfigData(string key, string value)
        {
            XmlDocument config = Load();
            XmlElement setting = Setting(config, key);
            if (setting == null)
            {
                // If there is no appSettings element, one is appended under the root before the
                // new entry is added.
                XmlNode appSettings = config.SelectSingleNode("/configuration/appSettings") ?? config.DocumentElement.AppendChild(config.CreateElement("appSettings"));
                setting = (XmlElement)appSettings.AppendChild(config.CreateElement("add"));
                setting.SetAttribute("key", key);
            }
            setting.SetAttribute("value", value);
            config.Save(FilePath());
        }

        private static string FilePath()
        {
            // The path is the assembly file name plus .config, so HpEdge.exe becomes
            // HpEdge.exe.config.
            return Assembly.GetExecutingAssembly().Location + ".config";
        }

        private static XmlDocument Load()
        {
            XmlDocument config = new XmlDocument { PreserveWhitespace = true };
            config.Load(FilePath());
            return config;
        }

        private static XmlElement Setting(XmlDocument config, string key)
        {
            return (XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']");
        }
    }
}
