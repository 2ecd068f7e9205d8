/*
 * Computes the folder paths the scanner code reads and writes. Each template path is rebuilt from
 * "%appdata%" text and expanded with Environment.ExpandEnvironmentVariables on every call, so
 * nothing is cached and every path follows the current user's roaming app-data folder.
 * CreateDirectory makes the three per-reader folders that New, Export and Disabled point into.
 * Outbox and GetAppPath are built from AppConfig.InstallationPath instead.
 */
using dradavo.Desktop.FingerScanner.BLL.General;
using Writelog = dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Configuration;
using System;
using System.IO;

namespace dradavo.Desktop.FingerScanner
{
    /// <summary>
    /// Builds the per-reader template folders under %appdata%\Syrovex\Templates\&lt;scannerId&gt;,
    /// with New, Exported and Disabled subfolders.
    /// </summary>
    public class Paths
    {
        /// <summary>
        /// Each folder is created only when it is missing, and Directory.CreateDirectory also
        /// creates any missing parent folders. Any exception is logged and gives false, leaving in
        /// place any folders created before it.
        /// </summary>
        public static bool CreateDirectory(string scannerId)
        {
            var newfolderPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\New";

            newfolderPath = Environment.ExpandEnvironmentVariables(newfolderPath);

            var exportFolderPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Exported";
            exportFolderPath = Environment.ExpandEnvironmentVariables(exportFolderPath);

            var disabledFolderPath = "%appdata%\\Syrovex\\Templates\\" + scannerId + "\\Disabled";
            disabledFolderPath = Environment.ExpandEnvironmentVariables(disabledFolderPath);

            try
            {
                if (!Directory.Exists(newfolderPath))
                {
                    Directory.CreateDirectory(newfolderPath);
                }

                if (!Directory.Exists(exportFolderPath))
                {
                    Directory.CreateDirectory(exportFolderPath);
                }

                if (!Directory.Exists(disabledFolderPath))
                {
                    Directory.CreateDirectory(disabledFolderPath);
                }
            }
            catch(Exception ex)
            {
                Writelog.Log.add_log(ex.ToString());
                return false;
            }                            
            
            return true;
        }

        public static string New(string scannerid)
        {
            // The trailing backslash lets callers append a file name directly, as
            // MoveExportToDisable does.
            var newfolderPath = "%appdata%\\Syrovex\\Templates\\" + scannerid + "\\New\\";
            newfolderPath = Environment.ExpandEnvironmentVariables(newfolderPath);

            return newfolderPath;
        }

        public static string Outbox()
        {
            var folderPath = AppConfig.InstallationPath;
            // "TransactionLogs\Outbox\" is appended to InstallationPath with no separator added,
            // so the result depends on how that value ends.
            folderPath = folderPath + "TransactionLogs\\Outbox\\";
            
            return folderPath;
        }

        public static string Disabled(string scannerid)
        {
            var folderPath = "%appdata%\\Syrovex\\Templates\\" + scannerid + "\\Disabled\\";
            folderPath = Environment.ExpandEnvironmentVariables(folderPath);

            return folderPath;
        }

        public static string Export(string scannerid)
        {
            // The folder is named "Exported" on disk, matching the folder CreateDirectory makes,
            // and it also ends with a backslash.
            var exportfolderPath = "%appdata%\\Syrovex\\Templates\\" + scannerid + "\\Exported\\";
            exportfolderPath = Environment.ExpandEnvironmentVariables(exportfolderPath);

            return exportfolderPath;
        }

        public static string GetScannerfolderPath(string scannerid)
        {
            // Unlike New, Disabled and Export, this path has no trailing backslash, so a separator
            // must be added before a file name.
            var folderPath = "%appdata%\\Syrovex\\Templates\\" + scannerid;
            folderPath = Environment.ExpandEnvironmentVariables(folderPath);

            return folderPath;
        }

        public static string GetAppPath()
        {
            var path = AppConfig.InstallationPath;
            return path;
        }
    }
}
