using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.Configuration.Interface;
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System;
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            IDsmode dsmode = FactoryDsmode.GetInstace();
            ScannerDictionary.Load(dsmode, false);
            foreach (Scanner scanner in ScannerDictionary.Get().Values)
            {
                dsmode.UpdateReaderConfig(scanner);
            }
            Application.Run(new frmClearTemplates());
        }
    }
}
