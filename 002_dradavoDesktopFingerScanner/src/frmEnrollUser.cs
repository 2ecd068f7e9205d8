using System.Windows.Forms;
using System.Xml;

namespace dradavo.Desktop.FingerScanner
{
    public partial class frmEnrollUser : Form
    {
        /// <summary>
        /// A reader's Scanner element, as the server holds it, as a ScannerObject.
        /// </summary>
        public static ScannerObject LoadScanner(string scannerConfig)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(scannerConfig);
            ScannerObject scanner = new ScannerObject();
            ScannerDictionary.SetScannerProperties(document.DocumentElement, scanner);
            return scanner;
        }
    }
}
