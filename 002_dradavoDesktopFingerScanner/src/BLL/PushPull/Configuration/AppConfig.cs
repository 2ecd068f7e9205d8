/*
 * Exposes the program's appSettings entries as static properties. Getters read from
 * ConfigurationManager.AppSettings when called, and setters pass the new value to UpdateConfig's
 * SaveText, SaveBoolean or SaveInteger under the same key. Most boolean settings count as true
 * only for the exact text "true" or "True", so any other text reads as false. Several numeric
 * settings fall back to a fixed default when their key is absent. The push-pull, security and
 * timelog addresses are built by appending a stored path to RootURLwebservice, while
 * IsServiceStarted lives only in memory.
 */
using System;
using System.Configuration;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.PPService;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Configuration
{
    public class AppConfig
    {
        /// <summary>
        /// Unlike most flags here, this getter calls ToString on the raw value, so the key must
        /// exist or the read throws NullReferenceException.
        /// </summary>
        public static bool IsFilterTransactionLog
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.FilterTransactionLog].ToString() == "true") ||
                    (ConfigurationManager.AppSettings[AppconfigKeys.FilterTransactionLog].ToString() == "True"))
                    return true;
                else
                    return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.FilterTransactionLog, value);
            }
        }

        /// <summary>
        /// This getter calls ToString on the setting, so a missing key throws
        /// NullReferenceException rather than returning null; the same holds for each later getter
        /// that calls ToString on a setting without a null check.
        /// </summary>
        public static string DefaultScannerId
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.ScannerId].ToString();
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.ScannerId, value);
            }
        }
        

        /// <summary>
        /// Reads and writes the AllemexWebaddressURL key, not a key named after the property.
        /// </summary>
        public static string MobiusNetwork
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.AllemexWebaddressURL].ToString();
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.AllemexWebaddressURL, value);
            }
        }

        /// <summary>
        /// Returned as stored, without RootURLwebservice prepended, unlike the three addresses
        /// below.
        /// </summary>
        public static string SupportTicketURLwebservice
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.SupportTicketWebserviceURL].ToString();
            }
        }

        /// <summary>
        /// Base for PushPullWebserviceAddress, SecurityWebserviceAddress and
        /// TimelogWebserviceAddress; changing it moves all three.
        /// </summary>
        public static string RootURLwebservice
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.RootWebserviceURL].ToString();
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.RootWebserviceURL, value);
            }
        }

        /// <summary>
        /// Plain concatenation with no separator added: a root of "A/" and a stored path of "B"
        /// give "A/B", while a root of "A" gives "AB", so one of the two must carry the slash.
        /// </summary>
        public static string PushPullWebserviceAddress
        {
            get
            {
                return RootURLwebservice + ConfigurationManager.AppSettings[AppconfigKeys.PushPullWebserviceURL].ToString();
            }
        }

        public static string SecurityWebserviceAddress
        {
            get
            {
                return RootURLwebservice + ConfigurationManager.AppSettings[AppconfigKeys.SecurityWebserviceURL].ToString();
            }

            // The setter stores the value as the path part only, and the getter returns
            // RootURLwebservice followed by that stored text, so pass the path, not the full
            // address.
            set
            {
                UpdateConfig.SaveText(AppconfigKeys.SecurityWebserviceURL, value);
            }
        }

        public static string TimelogWebserviceAddress
        {
            get
            {
                return RootURLwebservice + ConfigurationManager.AppSettings[AppconfigKeys.TimelogWebserviceURL].ToString();
            }

            // As with SecurityWebserviceAddress, the value saved is the suffix that the getter
            // appends to RootURLwebservice.
            set
            {
                UpdateConfig.SaveText(AppconfigKeys.TimelogWebserviceURL, value);
            }
        }

        public static string ServiceUserName
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.Username].ToString();
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.Username, value);
            }
        }

        public static string ServicePassword
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.Password].ToString();
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.Password, value);
            }
        }

        /// <summary>
        /// Taken from the executing assembly's version rather than from configuration, as a
        /// four-part string such as 1.2.0.0.
        /// </summary>
        public static string ApplicationVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public static string InstallationPath
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.InstallationPath].ToString();
            }
        }

        public static string ApplicationName
        {
            get
            {
                return ConfigurationManager.AppSettings[AppconfigKeys.AppName].ToString();
            }
        }

        /// <summary>
        /// Only a missing key gives "Broadband"; a present but empty value is returned as the empty
        /// string.
        /// </summary>
        public static string ComputerConnection
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.InterConnection] != null)
                    return ConfigurationManager.AppSettings[AppconfigKeys.InterConnection].ToString();
                else
                    return "Broadband";
            }
        }

        /// <summary>
        /// Null and empty both become "", so callers never get null; the text is returned unsplit.
        /// </summary>
        public static string PPExclusionCSVList
        {
            get
            {
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[AppconfigKeys.PPExclusionList]))
                    return ConfigurationManager.AppSettings[AppconfigKeys.PPExclusionList];
                else
                    return "";
            }
        }

        public static double IntervalMintues
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.ServiceInterval] != null)
                    return Convert.ToDouble(ConfigurationManager.AppSettings[AppconfigKeys.ServiceInterval]);
                else
                    return 0;
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.ServiceInterval, value);
            }
        }

        /// <summary>
        /// Whole numbers only: Convert.ToInt32 throws FormatException for text such as "1.5" or an
        /// empty value, and a missing key gives 0.
        /// </summary>
        public static int StartIntervalMintues
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.StartInterval] != null)
                    return Convert.ToInt32(ConfigurationManager.AppSettings[AppconfigKeys.StartInterval]);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Declared long but parsed with Convert.ToInt32, so a stored value above 2147483647 throws
        /// OverflowException; a missing key gives 100.
        /// </summary>
        public static long MinDiskspaceRequiredForLog
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.MinDiskspaceForLog] != null)
                    return Convert.ToInt32(ConfigurationManager.AppSettings[AppconfigKeys.MinDiskspaceForLog]);
                else
                    return 100;
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.MinDiskspaceForLog, value);
            }
        }

        /// <summary>
        /// Parsed as a whole number, with the same fallback as RemoveDailyFolderLogFiles when the
        /// key is absent.
        /// </summary>
        public static int RemoveSuccessFolderLogFiles
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.RemoveSuccessFolderLog] != null)
                    return Convert.ToInt32(ConfigurationManager.AppSettings[AppconfigKeys.RemoveSuccessFolderLog]);
                else
                    return 60; //Default is 60 days
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.RemoveSuccessFolderLog, value);
            }
        }

        public static int RemoveDailyFolderLogFiles
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.RemoveDailyLog] != null)
                    return Convert.ToInt32(ConfigurationManager.AppSettings[AppconfigKeys.RemoveDailyLog]);
                else
                    return 60; //Default is 60 days
            }

            set
            {
                UpdateConfig.SaveText(AppconfigKeys.RemoveDailyLog, value);
            }
        }

        public static PushPullSyncSettings TemplateSyncConfigAllOrNew
        {
            get
            {
                PushPullSyncSettings sync = PushPullSyncSettings.PullNewTemplate; //Pull New Template

                // Exactly "0" maps to enum value 0, and any other text, including "1", " 0" or
                // "false", maps to 1. A missing key throws NullReferenceException through
                // ToString.
                sync = (PushPullSyncSettings)(ConfigurationManager.AppSettings[AppconfigKeys.PushPullSyncType].ToString() == "0" ? 0 : 1);
                                
                return sync;
            }
        }
        
        /// <summary>
        /// A missing key gives 300; a present value must parse as a whole number.
        /// </summary>
        public static int DisplayTotalLogLines
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.DisplayTotalLogLines] != null)
                    return Convert.ToInt32(ConfigurationManager.AppSettings[AppconfigKeys.DisplayTotalLogLines]);
                else
                    return 300;
                    
            }
        }

        /// <summary>
        /// Boolean view of the ActivateTAMode key; IsTAMode below gives a three-way reading that
        /// tells a missing value apart from false.
        /// </summary>
        public static bool IsActivateTAMode
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.ActivateTAMode] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.ActivateTAMode] == "True"))
                     return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.ActivateTAMode, value);
            }
        }

        /// <summary>
        /// Reads the literal key "dradavo.desktop.ActivateTAMode" instead of going through
        /// AppconfigKeys, and logs the raw text on each read. It returns -1 for a missing or empty
        /// value, 1 for "true"/"True", 0 for "false"/"False", and -2 for anything else, such as
        /// "TRUE" or "yes".
        /// </summary>
        public static int IsTAMode
        {
            get
            {
                const string ta_mode = "dradavo.desktop.ActivateTAMode";
                string read_ta_mode = ConfigurationManager.AppSettings[ta_mode];

                int current_ta_mode = -2;
                Log.add_log(string.Format("TA mode config is: {0}", read_ta_mode));
                if (string.IsNullOrEmpty(read_ta_mode))
                    return current_ta_mode = -1;

                if (read_ta_mode == "true" || read_ta_mode == "True")
                {
                    current_ta_mode = 1;
                }

                if (read_ta_mode == "false" || read_ta_mode == "False")
                {
                    current_ta_mode = 0;
                }

                return current_ta_mode;
            }
        }

        public static bool EraseLog
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.EraseLog] == "true") ||
                    (ConfigurationManager.AppSettings[AppconfigKeys.EraseLog] == "True"))
                    return true;
                else
                    return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.EraseLog, value);
            }
        }

        public static bool IsPushPullOn
        {
            get
            {
                // Comparing the raw, possibly null value means a missing key reads as false rather
                // than throwing; "TRUE" or "1" also read as false.
                if ((ConfigurationManager.AppSettings[AppconfigKeys.PushPull] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.PushPull] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.PushPull, value);
            }
        }

        /// <summary>
        /// True only when TemplateSyncConfigAllOrNew yields PullAllTemplate, so its rule for "0"
        /// versus any other text decides the result here.
        /// </summary>
        public static bool IsTemplateSyncConfigAllOrNew //True = Pull and Add All Template, Else = Pull & Add New Resource Template
        {
            get
            {
                if (TemplateSyncConfigAllOrNew == PushPullSyncSettings.PullAllTemplate)
                    return true;
                else
                    return false;
            }
            
            // The bool goes to SaveInteger under PushPullSyncType, the key the getter reads back
            // as "0" or other text; the conversion is left to UpdateConfig.
            set
            {
                UpdateConfig.SaveInteger(AppconfigKeys.PushPullSyncType, value);
            }
        }

        public static bool IsSyncRemovedTemplate
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.PushPullRemoveTemplateSync] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.PushPullRemoveTemplateSync] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.PushPullRemoveTemplateSync, value);
            }

        }

        public static bool IsArchiveUpdateTemplate
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.UpdateTemplateFromReader] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.UpdateTemplateFromReader] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.UpdateTemplateFromReader, value);
            }
        }

        /// <summary>
        /// Held only in this static property for the life of the process and never saved to
        /// configuration; it starts false.
        /// </summary>
        public static bool IsServiceStarted { get; set; }

        public static bool AutomaticStart
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.Autostart] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.Autostart] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.Autostart, value);
            }
        }

        /// <summary>
        /// Only the lowercase "true" counts here, so "True" reads as false, and there is no setter.
        /// </summary>
        public static bool RunExe
        {
            get
            {
                if (ConfigurationManager.AppSettings[AppconfigKeys.RunExe] == "true")
                    return true;
                else
                    return false; 
            }
        }

        public static bool ReBoot
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.RestartApp] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.RestartApp] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.RestartApp, value);
            }
        }

        public static bool DialUpDisconnect
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.DisconnectDialup] == "true") || 
                    (ConfigurationManager.AppSettings[AppconfigKeys.DisconnectDialup] == "True"))
                    return true;
                else
                   return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.DisconnectDialup, value);
            }
        }

        public static bool DebugMode
        {
            get
            {
                if ((ConfigurationManager.AppSettings[AppconfigKeys.Debug] == "true") ||
                    (ConfigurationManager.AppSettings[AppconfigKeys.Debug] == "True"))
                    return true;
                else
                    return false;
            }

            set
            {
                UpdateConfig.SaveBoolean(AppconfigKeys.Debug, value);
            }
        }
    }
}
