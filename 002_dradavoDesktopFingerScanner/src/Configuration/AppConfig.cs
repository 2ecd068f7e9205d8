/*
 * Exposes application settings as static properties that read the appSettings section of the
 * executable's configuration through ConfigurationManager on every get, and hand writes to the
 * UpdateConfig helper through the UpdateAppConfig alias. Web service addresses are built by
 * appending a per-service suffix to RootURLwebservice. Paths builds per-scanner template folders
 * under %appdata% and transaction log folders under InstallationPath. GlobalParams holds constants
 * for the native unit library, while BII_Version_Info and BII_Unit_Info are marshalling layouts
 * whose fields must match the native structures in order and size.
 */
using System;
using System.Text;
using System.Configuration;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Runtime.InteropServices;
using UpdateAppConfig = dradavo.Desktop.FingerScanner.Configuration.UpdateConfig;

namespace dradavo.Desktop.FingerScanner.Configuration
{
    /// <summary>
    /// Every member is static, so the class is a shared settings façade; getters hold no cache and
    /// re-read the configuration each time they run.
    /// </summary>
    public  class AppConfig
    {
        /// <summary>
        /// Reads the filter flag; the stored text counts as true only when it is exactly "true" or
        /// "True", so "TRUE" or " true" read as false, and a missing key makes the ToString call
        /// throw a NullReferenceException instead of falling back to false.
        /// </summary>
        public static bool IsFilterTransactionLog
        {
            get
            {
                // String == is an ordinal, case-sensitive comparison, so the lowercase and
                // Pascal-case forms of Boolean.TrueString are the only two accepted spellings.
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.FilterTransactionLog].ToString() == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.FilterTransactionLog].ToString() == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            // Writes through SaveBoolean under the same key the getter reads, so the two stay
            // paired.
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.FilterTransactionLog, value);
            }
        }

        /// <summary>
        /// Uses the same two accepted spellings and the same throw on a missing key as
        /// IsFilterTransactionLog; this class offers no setter for it.
        /// </summary>
        public static bool IsSyncClockDatetimeWithLocalPC
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.SyncClockTimeWithLocalPcSettting].ToString() == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.SyncClockTimeWithLocalPcSettting].ToString() == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
        }    

        /// <summary>
        /// Returns the stored text as is; a missing key throws from ToString, as in the other
        /// string getters that call it.
        /// </summary>
        public static string DefaultScannerId
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.ScannerId].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.ScannerId, value);                
            }
        }
      
        /// <summary>
        /// Unlike most string getters here, no ToString is called, so a missing key yields null
        /// instead of throwing.
        /// </summary>
        public static string DsShutdownPassword
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DsShutdownPwd]);
            }
        }
        /// <summary>
        /// Reads and writes an address under its own key; unlike the service addresses below it is
        /// not combined with RootURLwebservice.
        /// </summary>
        public static string MobiusNetwork
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AllemexWebaddressURL].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.AllemexWebaddressURL, value);
            }
        }

        /// <summary>
        /// The result is RootURLwebservice followed directly by the stored suffix, with no
        /// separator added: a root "R/" and suffix "S" give "R/S", so either the root must end with
        /// a slash or the suffix must start with one.
        /// </summary>
        public static string SupportTicketURLwebservice
        {
            get
            {
                return (AppConfig.RootURLwebservice + System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.SupportTicketWebserviceURL].ToString());
                
            }
        }

        /// <summary>
        /// Base of every derived service address in this class; since each derived getter re-reads
        /// it, a new value set here changes SupportTicketURLwebservice, PushPullWebserviceAddress,
        /// SecurityWebserviceAddress and TimelogWebserviceAddress together.
        /// </summary>
        public static string RootURLwebservice
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RootWebserviceURL].ToString());

            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.RootWebserviceURL, value);
            }
        }

        /// <summary>
        /// Built the same way as SupportTicketURLwebservice and read-only here.
        /// </summary>
        public static string PushPullWebserviceAddress
        {
            get
            {
                return (AppConfig.RootURLwebservice + System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPullWebserviceURL].ToString());
                
            }
        }

        /// <summary>
        /// The getter returns root plus suffix, while the setter stores the given text as the
        /// suffix alone, so callers should pass only the part that follows the root.
        /// </summary>
        public static string SecurityWebserviceAddress
        {
            get 
            {
                return (AppConfig.RootURLwebservice + System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.SecurityWebserviceURL].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.SecurityWebserviceURL, value);
            }
        }
        /// <summary>
        /// Same split as SecurityWebserviceAddress: the getter prefixes RootURLwebservice, the
        /// setter stores only the suffix.
        /// </summary>
        public static string TimelogWebserviceAddress
        {
            get
            { 
                return (AppConfig.RootURLwebservice + System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.TimelogWebserviceURL].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.TimelogWebserviceURL, value);
            }
        }
    

        /// <summary>
        /// Stored and returned as plain configuration text; a missing key throws from ToString.
        /// </summary>
        public static string ServiceUserName
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Username].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.Username, value);
            }
        }
        /// <summary>
        /// Read and written as plain configuration text through the same SaveText path as the other
        /// strings.
        /// </summary>
        public static string ServicePassword
        {
            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Password].ToString());
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.Password, value);
            }
        }
        /// <summary>
        /// Taken from the executing assembly's version, not from the configuration, so it has no
        /// setter and is formatted by Version.ToString as dotted numbers.
        /// </summary>
        public static string ApplicationVersion
        {
            get
            {
                return (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            }
        }        

        /// <summary>
        /// Paths appends folder names such as "TransactionLogs\Outbox\" straight to this value, so
        /// it must end with a backslash; "D:\X\" gives "D:\X\TransactionLogs\Outbox\", while "D:\X"
        /// would give "D:\XTransactionLogs\Outbox\".
        /// </summary>
        public static string InstallationPath
        {

            get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.InstallationPath].ToString());

            }
        }
        public static string ApplicationName
        {
           get
            {
                return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AppName].ToString());
                
            }
        }
        /// <summary>
        /// The null check runs before ToString, so a missing key returns the fixed text "Broadband"
        /// instead of throwing.
        /// </summary>
        public static string ComputerConnection
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.InterConnection] != null)
                {
                    return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.InterConnection].ToString());
                }
                else
                    return "Broadband";
            }
        }

        /// <summary>
        /// Returns the stored text unparsed; a missing or empty value gives an empty string, never
        /// null.
        /// </summary>
        public static string PPExclusionCSVList
        { 
            get
            {
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PPExclusionList]))
                {
                    return (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PPExclusionList]);
                }
                else
                    return "";
            }
        }

        public static double IntervalMintues
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.ServiceInterval] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToDouble(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.ServiceInterval]);               
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.ServiceInterval, value);
            }
        }

        /// <summary>
        /// Same missing-key rule as IntervalMintues but parsed as Int32, so a fractional value such
        /// as "1.5" throws FormatException.
        /// </summary>
        public static int StartIntervalMintues
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.StartInterval] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.StartInterval]);
            }
        }
        /// <summary>
        /// Read-only flag with the two accepted spellings; Paths.CreateDirectory also checks it to
        /// decide whether the Reader folder is made.
        /// </summary>
        public static bool EnableMockServices
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.EnableMockServices].ToString() == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.EnableMockServices].ToString() == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Defaults to 100 when the key is absent; a present value is parsed as a 32-bit integer
        /// and widened to long.
        /// </summary>
        public static long MinDiskspaceRequiredForLog
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.MinDiskspaceForLog] == null)
                {
                    return 100;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.MinDiskspaceForLog]);
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.MinDiskspaceForLog, value);
            }
        }

        /// <summary>
        /// Defaults to 60 when the key is absent; stored integers are returned without range
        /// checks, so zero or negative values reach callers unchanged.
        /// </summary>
        public static int RemoveSuccessFolderLogFiles
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveSuccessFolderLog] == null)
                {
                    return 60;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveSuccessFolderLog]);
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.RemoveSuccessFolderLog, value);
            }

        }

        /// <summary>
        /// The batch settings from here on share one rule: a missing key reads as 0, and present
        /// text must parse as Int32 or Convert throws.
        /// </summary>
        public static int AddUsersSigmaBatch
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AddUsersInBatchSigma5G] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AddUsersInBatchSigma5G]);
            }
        }

        public static int AddUsers4GBatch
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AddUsersInBatch4GClock] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AddUsersInBatch4GClock]);
            }
        }
        public static int TemplateBatch
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.TemplatesBatch] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.TemplatesBatch]);
            }
        }

        public static int ServerBatchSize
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.ServerBatchSize] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.ServerBatchSize]);
            }
        }

        public static int RemoveUsersSigmaBatch
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveUsersInBatchSigma5GClock] == null)
                {
                    return 0;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveUsersInBatchSigma5GClock]);
            }
        }

        /// <summary>
        /// Same default of 60 as RemoveSuccessFolderLogFiles, kept under its own key.
        /// </summary>
        public static int RemoveDailyFolderLogFiles
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveDailyLog] == null)
                {
                   return 60;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RemoveDailyLog]);
            }
            set
            {
                UpdateAppConfig.SaveText(AppconfigKeys.RemoveDailyLog, value);
            }
        }

        /// <summary>
        /// Maps the stored sync type to the enum: only the exact text "0" selects PullNewTemplate,
        /// and any other text, such as "1" or "2", selects PullAllTemplate; a missing key throws
        /// from ToString.
        /// </summary>
        public static PPService.PushPullSyncSettings TemplateSyncConfigAllOrNew
        {
            get
            {
                PPService.PushPullSyncSettings e = PPService.PushPullSyncSettings.PullNewTemplate;
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPullSyncType].ToString() == "0")
                {
                    e = PPService.PushPullSyncSettings.PullNewTemplate;
                }
                else
                    e = PPService.PushPullSyncSettings.PullAllTemplate;
                return (e);
            }
            // The getter treats only "0" as PullNewTemplate, so SaveInteger must write 0 for that
            // member for a saved value to read back unchanged.
            set
            {
                UpdateAppConfig.SaveInteger(AppconfigKeys.PushPullSyncType, value);
            }
        }

        /// <summary>
        /// Defaults to 300 when the key is absent.
        /// </summary>
        public static int DisplayTotalLogLines
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DisplayTotalLogLines] == null)
                {
                    return 300;
                }
                else
                    return Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DisplayTotalLogLines]);
            }
        }
        
        /// <summary>
        /// AppSettings is compared directly without ToString, so a missing key yields null, matches
        /// neither spelling and reads as false instead of throwing; most boolean properties below
        /// follow this form.
        /// </summary>
        public static bool IsDsServerMode
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DsServerMode] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DsServerMode] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.DsServerMode, value);
            }

        }

        public static bool EraseLog
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.EraseLog] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.EraseLog] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.EraseLog, value);
            }

        }

        public static bool IsPushPullOn
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPull] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPull] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.PushPull, value);
            }

        }
        /// <summary>
        /// True only when TemplateSyncConfigAllOrNew is PullAllTemplate, so it inherits that
        /// getter's rule: "0" gives false, any other stored text gives true, and a missing key
        /// throws.
        /// </summary>
        public static bool IsTemplateSyncConfigAllOrNew
        {
            get
            {
                if (TemplateSyncConfigAllOrNew == PPService.PushPullSyncSettings.PullAllTemplate)
                    return true;
                else
                    return false;
            }
            // Writes the bool through SaveInteger under the sync-type key; how a bool becomes a
            // number is left to that helper, and the getter reads only "0" as false.
            set
            {
                UpdateAppConfig.SaveInteger(AppconfigKeys.PushPullSyncType, value);
            }
            }
        public static bool IsSyncRemovedTemplate
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPullRemoveTemplateSync] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.PushPullRemoveTemplateSync] == Boolean.TrueString)                    
                    return true;
                else  
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.PushPullRemoveTemplateSync, value);
            }

        }

        public static bool IsArchiveUpdateTemplate
        {
            get
            {
               if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.UpdateTemplateFromReader] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.UpdateTemplateFromReader] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.UpdateTemplateFromReader, value);
            }
        }

        /// <summary>
        /// Auto-property held only in memory: it starts as false in each run and is never written
        /// to the configuration.
        /// </summary>
        public static bool IsServiceStarted
        {
            get;
            set;
        }
        public static bool AutomaticStart
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Autostart] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Autostart] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.Autostart, value);
            }
        }

        /// <summary>
        /// Only the exact lowercase "true" counts here; unlike the other flags, "True" reads as
        /// false, and a missing key also reads as false.
        /// </summary>
        public static bool RunExe
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RunExe] != Boolean.TrueString.ToLower())
                    return false;
                else
                    return true;
            }

        }
        public static bool ReBoot
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RestartApp] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.RestartApp] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.RestartApp, value);
            }
        }

        public static bool DialUpDisconnect
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DisconnectDialup] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.DisconnectDialup] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.DisconnectDialup, value);
            }
        }

        /// <summary>
        /// Same two spellings and null handling as IsDsServerMode; the setter persists through
        /// SaveBoolean.
        /// </summary>
        public static bool AutoVersionUpdate
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AutoVersionUpdate] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.AutoVersionUpdate] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.AutoVersionUpdate, value);
            }
        }

        public static bool DebugMode
        {
            get
            {
                if (System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Debug] == Boolean.TrueString.ToLower() ||
                    System.Configuration.ConfigurationManager.AppSettings[AppconfigKeys.Debug] == Boolean.TrueString)
                    return true;
                else
                    return false;
            }
            set
            {
                UpdateAppConfig.SaveBoolean(AppconfigKeys.Debug, value);
            }
        }
    }

    /// <summary>
    /// Computer's file paths for syrovex
    /// </summary>
    public class Paths
    {
        /// <summary>
        /// Makes sure the per-scanner subfolders exist under the Templates root in %appdata%;
        /// existing folders are left as they are, so repeated calls create nothing new. If any
        /// creation throws, the exception is logged and false is returned, and folders made before
        /// the failure remain.
        /// </summary>
        public static bool CreateDirectory(string scannerId)
        {
            // These paths carry no trailing backslash, unlike the getters below;
            // Directory.CreateDirectory also creates missing parent folders, so the scanner and
            // Templates folders appear as a side effect of the first call.
            string newPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\New";
            // Expansion replaces %appdata% with the current user's roaming AppData folder; scanner
            // id "7" gives a path ending in "Templates\7\New".
            newPath = Environment.ExpandEnvironmentVariables(newPath);

            string exportPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Exported";
            exportPath = Environment.ExpandEnvironmentVariables(exportPath);

            string disabledPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Disabled";
            disabledPath = Environment.ExpandEnvironmentVariables(disabledPath);
           
            string failedPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Failed";
            failedPath = Environment.ExpandEnvironmentVariables(failedPath);

            string readerPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Reader";
            readerPath = Environment.ExpandEnvironmentVariables(readerPath);

            try
            {
                if (!System.IO.Directory.Exists(newPath))
                {
                    System.IO.Directory.CreateDirectory(newPath);                   
                }
                if (!System.IO.Directory.Exists(exportPath))
                {
                    System.IO.Directory.CreateDirectory(exportPath);                  
                }
                if (!System.IO.Directory.Exists(disabledPath))
                {
                    System.IO.Directory.CreateDirectory(disabledPath);
                }
                if (!System.IO.Directory.Exists(failedPath))
                {
                    System.IO.Directory.CreateDirectory(failedPath);
                }
                // The Reader folder is made only when EnableMockServices reads true, so with mock
                // services off Reader(scannerId) can name a folder that does not exist.
                if (!System.IO.Directory.Exists(readerPath) && AppConfig.EnableMockServices)
                {
                    System.IO.Directory.CreateDirectory(readerPath);
                }
            }

            catch (Exception e)
            {
                // The full exception text, stack trace included, goes to add_log before false is
                // reported.
                BLL.General.Writelog.Log.add_log(e.ToString());
                return (false);
            }

            return (true);

        }
                      
        /// <summary>
        /// Returns the same New folder that CreateDirectory makes, but with a trailing backslash so
        /// a file name can be appended directly; it does not check that the folder exists. The
        /// Reader, Disabled, Failed and Export getters follow the same pattern.
        /// </summary>
        public static string New(string scannerid)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerid + "\\New\\";
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);
        }
        public static string Reader(string scannerId)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Reader\\";
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);
        }
        public static string Disabled(string scannerId)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Disabled\\";
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);
        }
        public static string Failed(string scannerId)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Failed\\";
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);
        }
        public static string Export(string scannerid)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerid + "\\Exported\\";
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);

        }

        /// <summary>
        /// Returns the scanner's own folder, the parent of New, Exported, Disabled, Failed and
        /// Reader, without a trailing backslash.
        /// </summary>
        public static string GetScannerfolderPath(string scannerid)
        {
            string path = "%appdata%\\Syrovex\\Templates\\" + scannerid;
            path = Environment.ExpandEnvironmentVariables(path);

            return (path);
        }
       
        // App paths
        public static string Outbox()
        {
            // The transaction log folders sit under InstallationPath, share the "TransactionLogs"
            // parent and are not created here; with InstallationPath "D:\X\" this returns
            // "D:\X\TransactionLogs\Outbox\".
            return AppConfig.InstallationPath + "TransactionLogs\\Outbox\\";
        }
        public static string Daily()
        {
            return AppConfig.InstallationPath + "TransactionLogs\\Daily\\";
        }
        public static string Success()
        {
            return AppConfig.InstallationPath + "TransactionLogs\\Success\\";
        }

        /// <summary>
        /// Same value as AppConfig.InstallationPath, read afresh on each call.
        /// </summary>
        public static string GetAppPath()
        {
            string path = AppConfig.InstallationPath;
            return (path);
        }

    }
    

    /// <summary>
    /// Constants for the native unit library; the card-type and data-format numbers are passed as
    /// plain ints, so their values must match what that library expects.
    /// </summary>
    public class GlobalParams
    {
        /// <summary>
        /// Being const, the library name can be used inside DllImport attributes, which accept only
        /// compile-time constants.
        /// </summary>
        public const string DllName = "VSeries.dll";
        public const int MIFARE = 1;
        public const int IClass = 2;
        public const int DesFire = 3;
        public const int Prox = 4;
        public const int MIFARE_PLUS = 5;
        public const int FPR_DATA_FORMAT_VUR = 0;
        public const int FPR_DATA_FORMAT_TEM = 1;
        public const int FPR_DATA_FORMAT_ANSI = 2;
        public const int FPR_DATA_FORMAT_TMS = 3;
        public const int FPR_DATA_FORMAT_MTM = 4;
        public const int FPR_DATA_FORMAT_MUR = 5;
        public const int FPR_DATA_FORMAT_BUR = 6;
        public const int PACKED_ARRAY_SIZE = 5500;
        public const int NUM_CORE = 3;
        /// <summary>
        /// These three are static fields rather than const, so they can be reassigned at run time
        /// and cannot serve as switch case labels.
        /// </summary>
        public static int BII_ERR_ACK_REC_NO_REQ = -105;
        public static int BIT_ERR_ACK_REC_NO_REQ_VSTATION = -16;
        public static int BYT_LOW_ENROLL_QUALITY_OR_CONTENT = -1026;
    }

    /// <summary>
    /// Marshalling layout for native version data: each ByValTStr field is an inline buffer of 20
    /// characters, so the native side must use six such buffers in this order, and longer strings
    /// are cut to fit with room left for the terminator.
    /// </summary>
    public struct BII_Version_Info
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string mask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string majorVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string minorVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string kernelVesion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string fpgaVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string lcdVersion;

        /// <summary>
        /// Joins mask, major and minor version with no separator, so "V", "1" and "2" give "V12";
        /// the capacity of 60 is only an initial size covering three full fields.
        /// </summary>
        public string GetFullVersion()
        {
            StringBuilder sb = new StringBuilder(60);
            sb.Append(mask);
            sb.Append(majorVersion);
            sb.Append(minorVersion);

            return sb.ToString();
        }

        public string GetKernelVersion()
        {
            return kernelVesion;
        }

        public string GetFPGAVersion()
        {
            return fpgaVersion;
        }

        public string GetLCDVersion()
        {
            return lcdVersion;
        }
    }

    /// <summary>
    /// Native unit description; the field order, the inline BII_Version_Info, the 80-character
    /// serial buffer and the two 6-byte MAC arrays fix its marshalled layout, so fields must not be
    /// reordered or resized.
    /// </summary>
    public struct BII_Unit_Info
    {
        public BII_Unit_Type unitType;
        /// <summary>
        /// Serial number of the unit
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string serialNumber;
        /// <summary>
        /// Structure of BII_Version_info, which stores version information
        /// </summary>
        public BII_Version_Info versionInfo;
        /// <summary>
        /// Wiegand extended ID mode (1: enabled; otherwise: disabled)
        /// </summary>
        public int extendedWiegandIdMode;
        /// <summary>
        /// Serial port protocol of the unit
        /// </summary>
        public int veriSeriesPortProtocol;
        /// <summary>
        /// Kept as the raw unsigned value reported by the unit; no method here interprets it.
        /// </summary>
        public uint unitTemplateFormat;
        /// <summary>
        /// The settings for the user record information
        /// </summary>
        public UserRecordOption userRecordOption;
        /// <summary>
        /// Number of stored template on unit
        /// </summary>
        public int noOfTemplates;
        /// <summary>
        /// Maximum number of templates to store on device
        /// </summary>
        public int maxTemplates;
        /// <summary>
        /// Sensor parameters
        /// </summary>
        public BII_Sensor_Param sensorParam;
        /// <summary>
        /// Identifies the network mode is DHCP (1: enabled)
        /// </summary>
        public int dhcpMode;
        /// <summary>
        /// Ethernet card MAC address
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] ethernetMacAddress;
        /// <summary>
        /// Wlan card MAC address
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] wlanMacAddress;

        /// <summary>
        /// Only the exact value 1 counts as enabled, so 0, 2 or negative values all read as
        /// disabled; IsDHCPModeEnabled applies the same rule to dhcpMode.
        /// </summary>
        public bool IsWiegandExtendedIDModeEnabled()
        {
            if (extendedWiegandIdMode != 1)
                return false;
            else
                return true;
        }

        public string GetSerialNumber()
        {
            return serialNumber;
        }

        public int GetEnrolledTemplates()
        {
            return noOfTemplates;
        }

        public int GetMaximumTemplates()
        {
            return maxTemplates;
        }

        public bool IsDHCPModeEnabled()
        {
            if (dhcpMode != 1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Both MAC getters go through FormatMacAddress, which reads the array's Length, so the
        /// array must have been filled by marshalling; on a default struct it is null and the call
        /// throws.
        /// </summary>
        public string GetEthernetMacAddress()
        {
            return FormatMacAddress(ethernetMacAddress);
        }

        public string GetWLANMacAddress()
        {
            return FormatMacAddress(wlanMacAddress);
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits joined by colons, and returns an empty
        /// string when every byte is zero; {0x0A,0x1B,0x00,0x00,0x00,0x05} gives
        /// "0A:1B:00:00:00:05", while six zero bytes give "". An empty array also gives "", since
        /// count and length are both 0.
        /// </summary>
        private string FormatMacAddress(byte[] macAddress)
        {
            StringBuilder sb = new StringBuilder(20);
            // Counts zero bytes so that an all-zero address can be recognised after the loop.
            int nullCount = 0;
            for (int i = 0; i < macAddress.Length; i++)
            {
                sb.AppendFormat("{0:X2}", macAddress[i]);
                if (macAddress[i] == 0)
                    nullCount++;
                // The colon is skipped after the last byte, so the text has no trailing separator.
                if (i != macAddress.Length - 1)
                {
                    sb.Append(":");
                }
            }
            if (nullCount == macAddress.Length)
                return string.Empty;
            return sb.ToString();
        }
    }
}
