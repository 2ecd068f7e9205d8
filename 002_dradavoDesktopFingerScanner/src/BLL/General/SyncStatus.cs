using dradavo.Desktop.FingerScanner.BLL.General.Writelog;

namespace dradavo.Desktop.FingerScanner.BLL.General
{
    /// <summary>
    /// Reports the template sync's status to the log.
    /// </summary>
    public static class SyncStatus
    {
        public static void Update(string status)
        {
            Log.add_log("Sync status: " + status);
        }
    }
}
