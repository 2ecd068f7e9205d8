/*
 * Contract for reading a scanner's transaction log as one string.
 */
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner.BLL.Timelog
{
    public interface IScannerTimeLog
    {
        string GetTransactionLog(ScannerObject scanner);
    }
}
