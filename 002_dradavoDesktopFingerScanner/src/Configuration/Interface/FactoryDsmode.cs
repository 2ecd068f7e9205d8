/*
 * Picks the IDsmode from AppConfig.IsDsServerMode: Dsserver in server mode, otherwise Dsclient.
 * Each call creates a new instance.
 */
using dradavo.Desktop.FingerScanner.Configuration.Client;
using dradavo.Desktop.FingerScanner.Configuration.Server;

namespace dradavo.Desktop.FingerScanner.Configuration.Interface
{
    public class FactoryDsmode
    {
        public static IDsmode GetInstace()
        {
            if (AppConfig.IsDsServerMode)
            {
                return new Dsserver();
            }
            else
            {
                return new Dsclient();
            }
        }
    }
}
