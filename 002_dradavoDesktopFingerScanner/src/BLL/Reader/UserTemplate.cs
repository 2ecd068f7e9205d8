/*
 * Extends the service's Template with a user's access level, as a number and as text.
 */
using dradavo.Desktop.FingerScanner.PPService;

namespace dradavo.Desktop.FingerScanner.BLL.Reader
{
    public class UserTemplate : Template
    {
        public int UserAccessLevel { get; set; }
        public string UserAccessString { get; set; }
    }
}
