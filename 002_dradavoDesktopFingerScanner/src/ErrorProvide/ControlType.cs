/*
 * Names five kinds of form input control: text box, dropdown, radio button, IP address field and
 * combo box.
 */
using dradavo.Desktop.FingerScanner.Configuration.Client;
using Morpho.MorphoAccess.Maci;
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner.ErrorProvide
{
    public enum ControlType
    {
        TextBox,
        Dropdown,
        Radio,
        IpAddress,
        ComboBox
    }
}
