/*
 * Applies one reader's settings, held on the scanner's currentReader, to the device through the
 * Scanner's abstract setters. Each public method pushes one group, such as admin pin, photo
 * attendance, biometric thresholds, attendance mode or clock, and logs the outcome. The
 * value-based settings all pass through Set, which skips an empty value and logs the setter's
 * result code. GetReaderData fetches the reader's unit record from the server by its integer id.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.PPService;

namespace dradavo.Desktop.FingerScanner.Configuration
{
    /// <summary>
    /// Pushes the reader's configuration from its ScannerConfig through the scanner's own setters.
    /// </summary>
    class ReaderData
    {
        /// <summary>
        /// Must already hold a currentReader, since every method reads its settings or ids from it.
        /// </summary>
        private Scanner scanner;

        public ReaderData(Scanner scanner)
        {
            this.scanner = scanner;
        }

        /// <summary>
        /// Calls the server through PPCommands on each call; nothing is cached here.
        /// </summary>
        public ReaderUnit GetReaderData()
        {
            return new PPCommands().GetReaderUnitFromServer(scanner.currentReader.ScannerIDInteger);
        }

        public void SetAdminPin()
        {
            scanner.SetDevicePassword();
            Log.add_log("Admin pin set.");
        }

        /// <summary>
        /// Photo attendance on pushes the photo policy and face detection values; off pushes 0
        /// for both.
        /// </summary>
        public void SetPhotoAttendanceConfig()
        {
            PhotoAttendanceConfig photo = scanner.currentReader.PhotoAttendance;
            // A missing config or mode -1 pushes nothing. Any other mode except 1 counts as off,
            // so mode 0 pushes "0" for both keys.
            if (photo == null || photo.PhotoAttendanceModeInt == -1)
            {
                Log.add_log("Photo attendance setting not found.");
                return;
            }
            bool on = photo.PhotoAttendanceModeInt == 1;
            // When on, an empty policy or detection value is skipped by Set and not replaced with
            // "0".
            Set(AppconfigKeys.FaceDetection.UserPhotoPolicy, on ? photo.UserPhotoPolicy : "0");
            Set(AppconfigKeys.FaceDetection.TerminalPhotoDetection, on ? photo.FaceDetectionValue : "0");
        }

        public void SetBiometricConfigs()
        {
            Set(AppconfigKeys.AQthreshold, scanner.currentReader.AQthreshold);
            Set(AppconfigKeys.GSthreshold, scanner.currentReader.GSthreshold);
            // The BioMatchingStrategy value is stored under the BioMatchingAttempts key.
            Set(AppconfigKeys.BioMatchingAttempts, scanner.currentReader.BioMatchingStrategy);
        }

        public void SetTimeAttendanceConfig()
        {
            scanner.SetTimeAttendence();
            Log.add_log("Time and attendance mode set to " + scanner.currentReader.TaModeString);
        }

        public void SyncDeviceDatetimeWithServer()
        {
            // The AppConfig flag is passed through unchanged, and the code the scanner returns is
            // only logged.
            int result = scanner.SetTimeDate(new PPCommands().GetUtcDateTimeStamp(AppConfig.IsSyncClockDatetimeWithLocalPC));
            Log.add_log("Reader clock set, result " + result);
        }

        /// <summary>
        /// A setting the reader's config leaves empty is not pushed.
        /// </summary>
        private void Set(string key, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Log.add_log(key + " not set: no value.");
                return;
            }
            // The setter's return code is logged but not checked, so a failing setting does not
            // stop the ones after it.
            Log.add_log(string.Format("{0}={1} result {2}", key, value, scanner.SetDefaultConfigurations(key, value)));
        }
    }
}
