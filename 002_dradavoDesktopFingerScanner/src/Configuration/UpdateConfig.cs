/*
 * Writes one appSettings value per call into the running executable's config file. Each method
 * opens the config, overwrites an existing key, saves only modified parts, then refreshes the
 * section so later ConfigurationManager reads see the new value.
 */
using System;  
using System.Configuration;  
namespace dradavo.Desktop.FingerScanner.Configuration{  
    public class UpdateConfig  
    {
        public static void SaveBoolean(string key, bool value)
        {  
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);  
            // The key must already exist in appSettings, since the indexer returns null for a
            // missing key and this assignment then throws.
            config.AppSettings.Settings[key].Value = value.ToString();  
            config.Save(ConfigurationSaveMode.Modified);  
            // Without this refresh, cached reads would keep returning the old value.
            ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);  
            return;
        }
        public static void SaveInteger( string key, object value)
        {  
            // Convert.ToInt32 uses banker's rounding on doubles, so 2.5 gives 2, and it throws on
            // non-numeric strings.
            int newValue = Convert.ToInt32(value);  
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);  
            config.AppSettings.Settings[key].Value = newValue.ToString();  
            config.Save(ConfigurationSaveMode.Modified);  
            ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);  
            return;
        }
        public static void SaveText(string key, object value)
        {  
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);  
            config.AppSettings.Settings[key].Value = value.ToString();  
            config.Save(ConfigurationSaveMode.Modified);  
            ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);  
            return;
        }
    }
}
