using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner.ErrorProvide
{
    public class ErrorControl
    {
        /// <summary>
        /// Marks the control with the message on the form's error provider.
        /// </summary>
        public void DisplayError(string message, Control control, ControlType controlType, ErrorProvider errorProvider)
        {
            errorProvider.SetError(control, message);
        }
    }
}
