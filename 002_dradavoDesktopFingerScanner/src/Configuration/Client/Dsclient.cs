/*
 * Client-mode version of IDsmode. It shows the left panel and the first two content panels and
 * sets the mode label. It reads the reader list from a local Scanners.config XML file.
 */
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System.Windows.Forms;
using System.Xml;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.Abstract;
 
namespace dradavo.Desktop.FingerScanner.Configuration.Client
{
    public class Dsclient : IDsmode
    {
        public void SetDsmode(Panel panelTop, Panel panelLeft, Panel panelContent1, Panel panelContent2, Panel panelContent3, Label lblDsmode)
        {
            lblDsmode.Text = "Client Mode";
            panelLeft.Show();
            panelContent1.Show();
            panelContent2.Show();

        }

        public XmlNodeList GetAllReaders(bool sortByConfig)
        {
            XmlDocument xDocServerCache = new XmlDocument();
            // The relative file name is resolved against the process's current directory, so the
            // file must sit there.
            xDocServerCache.Load("Scanners.config");
            // Returns every Scanner element directly under the ScannerList root, in document
            // order. This is the same query Dsserver runs on its generated document.
            XmlNodeList nodelistServerCache = xDocServerCache.SelectNodes(@"/ScannerList/Scanner");
            return nodelistServerCache;
        }


        public void UpdateReaderConfig(Scanner scanner)
        {

        }
    }
}
