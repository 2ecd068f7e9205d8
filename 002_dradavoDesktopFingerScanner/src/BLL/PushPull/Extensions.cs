using dradavo.Desktop.FingerScanner.BLL.General;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull
{
    public static class Extensions
    {
        /// <summary>
        /// Reports the sync progress: count users done so far, or in all when done.
        /// </summary>
        public static void UpdateUI(int count, bool done)
        {
            SyncStatus.Update(string.Format(done ? "{0} users ready" : "{0} users", count));
        }

        public static void MoveFile(this string pathFrom, string pathTo, bool overwrite)
        {
            if (overwrite && File.Exists(pathTo))
                File.Delete(pathTo);
            File.Move(pathFrom, pathTo);
        }
    }
}
