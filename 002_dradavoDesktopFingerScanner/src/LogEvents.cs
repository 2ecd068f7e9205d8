/*
 * Plain record of one logged operation: its action type, status and user id.
 */
using Morpho.MorphoAccess.Maci;

namespace dradavo.Desktop.FingerScanner
{
    public class LogEvents
    {
        public LogAction ActionType { get; set; }
        public OperationLogStatus Status { get; set; }
        public string UserId { get; set; }
    }
}
