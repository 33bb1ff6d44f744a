/*
 * Reads and writes settings in the appSettings section of the executable's own .config file,
 * reopening the file on every call. Each typed GetValue overload goes through GetSetting and
 * returns the caller's default when the key is missing or its text does not parse. SetValue adds
 * or updates one key, then saves only the modified sections. Any failure while writing is logged
 * and reported as false, not thrown.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace iNotepad.Setting
{
    /// <summary>
    /// 程序配置（保存在程序自身 .config 文件的 appSettings 中）
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 每次都重新打开配置文件，使多个实例写入的值彼此可见
        /// </summary>
        private Configuration Open()
        {
            return ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
        }

        /// <summary>
        /// 读取配置，不存在时返回 null
        /// </summary>
        private string GetSetting(string key)
        {
            KeyValueConfigurationElement element = Open().AppSettings.Settings[key];
            return (element == null) ? null : element.Value;
        }

        public string GetValue(string key, string defaultValue)
        {
            string value = GetSetting(key);
            return (value == null) ? defaultValue : value;
        }

        public bool GetValue(string key, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts only "true" or "false" in any letter case and fails on null,
            // so a missing key or a value such as "1" or "yes" gives defaultValue.
            return bool.TryParse(GetSetting(key), out value) ? value : defaultValue;
        }

        public int GetValue(string key, int defaultValue)
        {
            int value;
            // TryParse also fails on numbers outside the Int32 range, so "3000000000" gives
            // defaultValue instead of overflowing.
            return int.TryParse(GetSetting(key), out value) ? value : defaultValue;
        }

        public float GetValue(string key, float defaultValue)
        {
            float value;
            // float.TryParse uses the current culture, so a value written with one decimal
            // separator, such as "1.5", may not parse under a culture that uses "," and then gives
            // defaultValue.
            return float.TryParse(GetSetting(key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// 写入配置并保存到文件
        /// </summary>
        public bool SetValue(string key, string value)
        {
            try
            {
                Configuration config = Open();
                // An existing key has its Value replaced rather than going through Add, so the
                // stored value is exactly the new one.
                if (config.AppSettings.Settings[key] == null)
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                else
                {
                    config.AppSettings.Settings[key].Value = value;
                }
                // Writes the file beside the executable; if that folder is not writable, Save
                // throws and the catch below turns it into false.
                config.Save(ConfigurationSaveMode.Modified);
                return true;
            }
            catch (Exception ex)
            {
                iNotepad.Common.LogManager.WriteLog(ex.Message);
                return false;
            }
        }
    }
}
