/*
 * Reads and writes appSettings entries in the running executable's config file, reopening it on
 * every call so a read sees earlier saves.
 */
using System.Configuration;

namespace EyePro.Utils;

public class ConfigUtils
{
    public static string? ReadConfig(string key)
    {
        // 获取当前应用程序的配置文件
        Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        // 获取指定键的值
        KeyValueConfigurationElement? element = configFile.AppSettings.Settings[key];
        // A missing key yields null, which Main reports as a read failure.
        return element != null ? element.Value : null;
    }
    
    // 保存指定键的值到配置文件
    public static void SaveConfig(string key, string value)
    {
        // The key must already exist in appSettings, because this updates an existing entry rather
        // than adding one.
        Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

        // 修改 AppSettings 中指定键的值
        configFile.AppSettings.Settings[key].Value = value;

        // 保存修改
        configFile.Save();
    }
}
