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
            // Mono's WCF client posts a reply to the calling thread's context: with the WinForms
            // one, a service call from a button waits on its own blocked UI thread now and then.
            WindowsFormsSynchronizationContext.AutoInstall = false;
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
