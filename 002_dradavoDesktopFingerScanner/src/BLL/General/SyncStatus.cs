using dradavo.Desktop.FingerScanner.BLL.General.Writelog;

namespace dradavo.Desktop.FingerScanner.BLL.General
{
    /// <summary>
    /// The last sync status reported by the template sync.
    /// </summary>
    public static class SyncStatus
    {
        public static string Status { get; private set; }

        public static void Update(string status)
        {
            Status = status;
            Log.add_log("Sync status: " + status);
        }
    }
}
