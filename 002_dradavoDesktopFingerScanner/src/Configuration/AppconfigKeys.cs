using System.Linq;

namespace dradavo.Desktop.FingerScanner.Configuration
{
    /// <summary>
    /// Holds only the names under which settings are stored, not their values. Changing a literal
    /// changes which stored entry is read, so existing config files would no longer match. Keys use
    /// mixed prefixes (dradavo.desktop, syrovexscan, dradavo.web.service, none), so a prefix
    /// cannot be used to find related keys.
    /// </summary>
    public class AppconfigKeys
    {
        //flow:  Push/Pull/PPBio - Template Sync - Update Template - Remove Template

        //#### PUSH/PULL/PPBIO > TEMPLATE SYNC > UPDATE TEMPLATE > REMOVE TEMPLATE ####

        #region >> PUSH/PULL/PPBIO <<
        public static string PushPull { get { return "dradavo.desktop.PushPull"; } }
        #endregion

        #region >> TEMPLATE SYNC <<
        /// <summary>
        /// The stored name ends in TemplateSync, not SyncType. Search config files by the string,
        /// not by the property name.
        /// </summary>
        public static string PushPullSyncType { get { return "dradavo.desktop.PushPullTemplateSync"; } }
        #endregion

        #region >> REMOVE TEMPLATE <<
        /// <summary>
        /// If User Template is not Successfullu updated, remove Template Sync 
        /// </summary>  
        public static string PushPullRemoveTemplateSync { get { return "dradavo.desktop.PPSyncRemovedTemplateFromReader"; } }

        #endregion

        #region >> UPDATE TEMPLATE <<

        /// <summary>
        /// Reader will first remove user from the online server, if attempt is unsuccessful it will try to remove the user from
        /// the hardware (reader/ds)
        /// True = Remove from server = remove from hardware
        /// False = Update User Template, First on reader then server if PC did a member finger print validation
        /// </summary>
        public static string UpdateTemplateFromReader { get { return "dradavo.desktop.UpdateTemplateFromReader"; } }

        /// <summary>
        /// One of the config parameter use for template sync. Add records here that Reader will exclude when performing template sync.
        /// </summary>
        public static string PPExclusionList { get { return "dradavo.desktop.PushPullExclusionList"; } }
        #endregion

        /// <summary>
        /// Used by Sigma 5G / 4G Clock
        /// true - user details only, no fingerprint will be included. Download picture and the name of user. Contains template data.
        /// false - user details and fingerprints. No picture. Template Data downloaded from reader to PC.
        /// </summary>
        public static string AddUsersInBatchSigma5G { get { return "syrovexscan.AddUsersInBatchSigma5G"; } }

        /// <summary>
        /// This is the 4G clock counterpart of the Sigma 5G key above. The true/false meaning in
        /// that summary covers both.
        /// </summary>
        public static string AddUsersInBatch4GClock { get { return "syrovexscan.AddUsersInBatch4GClock"; } }

        /// <summary>
        /// Used by SIgma 5G
        /// true - Remove the full name of the user and that user not in the online Server records in the reader
        /// </summary>
        public static string RemoveUsersInBatchSigma5GClock { get { return "syrovexscan.RemoveUsersInBatchSigma5GClock"; } }

        /// <summary>
        /// true - use new experimnntal server template sync. false - old server template sync, usign add batch only
        /// </summary>
        public static string TemplatesBatch { get { return "syrovexscan.ServerTemplateBatch"; } }

        /// <summary>
        /// This key is the TemplatesBatch key with ".BatchSize" appended. If either literal is
        /// renamed, keep the two in step.
        /// </summary>
        public static string ServerBatchSize { get { return "syrovexscan.ServerTemplateBatch.BatchSize"; } }

        /// <summary>
        /// Automatically install new version of ds from the server.
        /// </summary>
        public static string AutoVersionUpdate { get { return "dradavo.desktop.AutoVersionUpdate"; } }

        /// <summary>
        /// Enable debug mode
        /// </summary>
        public static string Debug { get { return "dradavo.desktop.DebugMode"; } }

        /// <summary>
        /// Set this to true if you want to use mock services
        /// </summary>
        public static string EnableMockServices { get { return "EnableMockServices"; } }

        /// <summary>
        /// Restart Application During StartInterval
        /// </summary>
        public static string RestartApp { get { return "dradavo.desktop.ReBoot"; } }

        /// <summary>
        /// Disconnect Dial-Up Connection
        /// </summary>
        public static string DisconnectDialup { get { return "dradavo.desktop.DialUpDisconnect"; } }

        /// <summary>
        /// Start DS When Window Starts 
        /// </summary>
        public static string Autostart { get { return "dradavo.desktop.AutomaticStart"; } }

        /// <summary>
        /// Erase All log files 
        /// </summary>
        public static string EraseLog { get { return "dradavo.desktop.EraseLog"; } }

        /// <summary>
        /// Set No of rows display in the File log
        /// </summary>
        public static string DisplayTotalLogLines { get { return "dradavo.desktop.DisplayLogNoOfLines"; } }


        #region syrovexscan.servermode>false> nodes

        /// <summary>
        /// DS Server/Client Mode
        /// </summary>
        public static string DsServerMode { get { return "syrovexscan.servermode"; } }

        /// <summary>
        /// Set password for shutting down application
        /// </summary>
        public static string DsShutdownPwd { get { return "syrovexscan.ShutDownPassword"; } }

        /// <summary>
        /// Synchronize Readers clock date and time
        /// </summary>
        public static string SyncClockTimeWithLocalPcSettting { get { return "syrovexscan.SyncClocksDatetimeWithLocalPc"; } }

        /// <summary>
        /// Display log by user or all
        /// </summary>
        public static string DailyLogDisplaymode { get { return "syrovexscan.DailyLogDisplayMode"; } }

        #endregion
        /// <summary>
        /// Reader Check Interval
        /// </summary>
        public static string ServiceInterval { get { return "dradavo.desktop.Interval"; } }

        /// <summary>
        /// Reader ID in ds installation
        /// </summary>
        public static string ScannerId { get { return "dradavo.desktop.ScannerID"; } }

        /// <summary>
        /// Username of the designated ds installation
        /// </summary>
        public static string Username { get { return "dradavo.web.service.Username"; } }

        /// <summary>
        /// Password of the designated ds installation
        /// </summary>
        public static string Password { get { return "dradavo.web.service.Password"; } }

        /// <summary>
        /// Website for ping service
        /// </summary>
        public static string AllemexWebaddressURL { get { return "SyrovexScan_Ping_Website"; } }

        /// <summary>
        /// Time and attendance mode of the ds installation
        /// </summary>
        public static string ActivateTAMode { get { return "dradavo.desktop.ActivateTAMode"; } }

        /// <summary>
        /// Security service address key. It follows the same SyrovexScan_dradavo_web_service_
        /// pattern as the timelog, support ticket, root and push/pull keys below.
        /// </summary>
        public static string SecurityWebserviceURL { get { return "SyrovexScan_dradavo_web_service_Security"; } }

        /// <summary>
        /// Web Service http://localhost:1136/mws/service/Timelog.asmx
        /// </summary>
        public static string TimelogWebserviceURL { get { return "SyrovexScan_dradavo_web_service_Timelog"; } }

        /// <summary>
        /// Web Service http://localhost:1136/mws/service/SupportTicket.asmx
        /// </summary>
        public static string SupportTicketWebserviceURL { get { return "SyrovexScan_dradavo_web_service_SupportTicket"; } }

        /// <summary>
        /// Web Service http://localhost:1136/mws/service/Root.asmx
        /// </summary>
        public static string RootWebserviceURL { get { return "SyrovexScan_dradavo_web_service_Root"; } }

        /// <summary>
        /// Web Service http://localhost:1136/mws/service/PushPull.asmx
        /// </summary>
        public static string PushPullWebserviceURL { get { return "SyrovexScan_dradavo_web_service_PushPull"; } }

        public static string RunExe
        {
            get { return "dradavo.desktop.RunExe"; }
        }


        /// <summary>
        /// If InternetConnection = true, This will be application shutdown time every day and will not wait for log or readerpush , if current datetime is greater than StartInterval
        /// </summary>
        public static string StartInterval { get { return "dradavo.desktop.StartInterval"; } }
        /// <summary>
        /// The stored name is InternetConnection, which is the name the StartInterval summary uses.
        /// Its value decides whether StartInterval acts as a daily shutdown time.
        /// </summary>
        public static string InterConnection { get { return "dradavo.desktop.InternetConnection"; } }


        /// <summary>
        /// Application Name of the DS Installation
        /// </summary>
        public static string AppName { get { return "dradavo.desktop.ApplicationName"; } }

        /// <summary>
        /// Installation path of the DS
        /// </summary>
        public static string InstallationPath { get { return "dradavo.desktop.InstallPath"; } }

        /// <summary>
        /// This allow to validate the timezone status 
        /// </summary>
        public static string FilterTransactionLog { get { return "dradavo.desktop.FilterTransactionLog"; } }

        /// <summary>
        /// Minimum diskspace requirement before it will start processing the log
        /// </summary>
        public static string MinDiskspaceForLog
        {
            // The stored name says Extraction rather than Log. Config files must use
            // MinDiskSpaceForExtraction.
            get { return "dradavo.desktop.MinDiskSpaceForExtraction"; }
        }

        /// <summary>
        /// Remove successfully process logs
        /// </summary>
        public static string RemoveSuccessFolderLog
        {
            get { return "dradavo.desktop.RemoveSuccessFolderLog"; }
        }

        /// <summary>
        /// Remove daily DS Logs
        /// </summary>
        public static string RemoveDailyLog
        {
            get { return "dradavo.desktop.RemoveDailyLog"; }
        }

        /// <summary>
        /// Reader 
        /// </summary>
        public static string TnA
        {
            // From here down, keys use lowercase dotted section.parameter names instead of the
            // application prefixes above. The literal must match exactly.
            get { return "time_and_attendance.tna_mode"; }
        }

        /// <summary>
        /// Reader 
        /// </summary>
        public static string TnAMandatory
        {
            // The mandatory flag is a separate key from tna_mode in the same time_and_attendance
            // section.
            get { return "time_and_attendance.tna_mandatory_mode"; }
        }

        #region >> Http Authentication <<

        /// <summary>
        /// Reader 
        /// </summary>
        public static string AQthreshold
        {
            // Enrolment acquisition threshold, kept apart from the matching threshold below. The
            // two keys are in different sections (enroll and bio_security_settings).
            get { return "enroll.acquisition_threshold"; }
        }


        /// <summary>
        /// Reader 
        /// </summary>
        public static string GSthreshold
        {
            get { return "bio_security_settings.matching_threshold"; }
        }

        /// <summary>
        /// This is the value Number of attempt when the first biometrics authentication fails 
        /// </summary>
        public static string BioMatchingAttempts
        {
            // Number of further biometric checks allowed after the first authentication fails.
            get { return "auth_param.additional_bio_check_nb_attempt"; }
        }


        #endregion

        /// <summary>
        /// Nested group for the photo keys, reached as AppconfigKeys.FaceDetection.UserPhotoPolicy.
        /// Both keys share the ucc. prefix.
        /// </summary>
        public static class FaceDetection
        {

            public static string UserPhotoPolicy
            {
                get
                {
                    return "ucc.users_photo_policy";
                }
            }

            public static string TerminalPhotoDetection
            {
                get
                {
                    return "ucc.face_auth_rule";
                }
            }

        }
    }
}
