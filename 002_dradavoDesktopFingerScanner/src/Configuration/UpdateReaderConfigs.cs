/*
 * Opens a connection to one reader and, if it is live, applies five groups of settings and records
 * the config date on the server. Errors are logged instead of thrown, and the connection is closed
 * in every case.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using System;

namespace dradavo.Desktop.FingerScanner.Configuration
{ 
    static class UpdateReaderConfigs
    {
        internal static void TryUpdate(Scanner scanner, PPCommands readerConfig)
        {
            ReaderData rd = new ReaderData(scanner);
            try
            {
                Log.add_log(string.Format("Reader {0} (Reader Id {1}) setting up configurations.", rd.GetReaderData().UnitID, scanner.currentReader.ScannerIDString));
                scanner.OpenConnection();

                // When the connection is not live, nothing is sent and the config date stays the
                // same. The interval check in Dsserver therefore still passes on its next call.
                if (scanner.currentReader.IsConnectionLive)
                {
                    rd.SetAdminPin();
                    rd.SetPhotoAttendanceConfig();
                    rd.SetBiometricConfigs();
                    rd.SetTimeAttendanceConfig();
                    rd.SyncDeviceDatetimeWithServer();

                    // The date is written only after all five steps return. If any step throws,
                    // the remaining steps and this update are skipped.
                    readerConfig.UpdateLastConfigdate(scanner.currentReader.ScannerIDInteger);

                    Log.add_log("Configuration setup complete.");
                }
                else
                {
                    Log.add_log("Connection Error.");
                }

            }
            catch (Exception ex)
            {
                Log.add_log("Error occured. Check your network or internet connection. " + ex.Message);
            }
            finally
            {
                // This runs after a failed open or any error as well.
                scanner.CloseConnection();
            }
        }

    }
}
