/*
 * Contract for arranging given panels and a label, listing readers as XML nodes, optionally in
 * configured order, and updating a scanner's reader configuration.
 */
using System.Configuration;
using System.Windows.Forms;
using System.Xml;

namespace dradavo.Desktop.FingerScanner.Configuration.Server
{
    public interface IDsmode
    {
        void SetDsmode(Panel panelTop, Panel panelLeft, Panel panelContent1, Panel panelContent2, Panel panelContent3, Label lblDsmode);

        XmlNodeList GetAllReaders(bool sortbyConfig);

        void UpdateReaderConfig(BLL.Abstract.Scanner scanner);
    }
}
