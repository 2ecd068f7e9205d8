/*
 * Extends Template with a user's access level, as a number and as text.
 */
using dradavo.Desktop.FingerScanner.PPService;
namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    public class UserTemplate : Template
    {
        public int UserAccessLevel { get; set; }
        public string UserAccessString { get; set; }
    }
}
