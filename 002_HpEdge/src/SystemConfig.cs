using System.Configuration;
using System.Reflection;

namespace HpEdge
{
    /// <summary>
    /// 读写程序自身配置文件（HpEdge.exe.config）中的 appSettings
    /// </summary>
    public static class SystemConfig
    {
        public static string GetConfigData(string key, string defaultValue)
        {
            KeyValueConfigurationElement setting = Open().AppSettings.Settings[key];
            return setting == null ? defaultValue : setting.Value;
        }

        public static void WriteConfigData(string key, string value)
        {
            Configuration config = Open();
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
        }

        private static Configuration Open()
        {
            return ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
        }
    }
}
