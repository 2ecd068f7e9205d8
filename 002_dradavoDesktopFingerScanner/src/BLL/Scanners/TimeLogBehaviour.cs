/*
 * Turns a reader's log into text with one comma-separated line per entry. The 4G version reads
 * transaction records through a command object built on the ScannerObject. The 5G version reads
 * operation logs through the reader's 5G log proxy. Both return an empty string when there are no
 * entries.
 */
using dradavo.Desktop.FingerScanner.BLL.Timelog;
using Morpho.MorphoAccess.Maci;
using System.Text;

namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    /// <summary>
    /// A 4G reader's transaction log, one line per entry.
    /// </summary>
    public class TimeLogBehaviour4G : IScannerTimeLog
    {
        public string GetTransactionLog(ScannerObject scanner)
        {
            int retCode = 0;
            int found = 0;
            StringBuilder text = new StringBuilder();
            // retCode and found are filled in by the reader call through ref; this method does not
            // read them afterwards.
            BII_Transaction_Log_Ex[] log = new Morpho4GCommand(scanner).ReadLogFromReader(ref retCode, ref found);
            // A null result from the reader gives an empty string rather than an exception.
            if (log == null)
                return text.ToString();
            foreach (BII_Transaction_Log_Ex entry in log)
            {
                // The year is padded to four digits and the other date and time parts to two,
                // giving id,index,date time,status.
                text.AppendLine(string.Format("{0},{1},{2:0000}-{3:00}-{4:00} {5:00}:{6:00}:{7:00},{8}", entry.id, entry.index, entry.year, entry.month, entry.day, entry.hour, entry.min, entry.sec, entry.status));
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// A 5G reader's operation log, read through its log proxy as LogEvents.
    /// </summary>
    public class TimeLogBehaviour5G : IScannerTimeLog
    {
        public string GetTransactionLog(ScannerObject scanner)
        {
            StringBuilder text = new StringBuilder();
            foreach (OperationLog entry in scanner.LogProxy5G.RetrieveOperationLogs())
            {
                // Only UserId, ActionType and Status are copied, and they are written in that
                // order.
                LogEvents logEvent = new LogEvents { ActionType = entry.GetAction(), Status = entry.GetStatus(), UserId = entry.GetUserId() };
                text.AppendLine(string.Format("{0},{1},{2}", logEvent.UserId, logEvent.ActionType, logEvent.Status));
            }
            return text.ToString();
        }
    }
}
