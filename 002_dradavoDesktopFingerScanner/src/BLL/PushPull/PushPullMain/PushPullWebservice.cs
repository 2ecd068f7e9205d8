/*
 * Creates push-pull web service clients aimed at the address in AppConfig; the private constructor
 * leaves static GetClient as the only entry point.
 */
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.PPService;
using System.ServiceModel;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.PushPullMain
{
    public class PushPullWebservice
    {
        static PushPullClient newClient;

        private PushPullWebservice(){}

        public static PushPullClient GetClient()
        {
            // Each call builds a fresh client and overwrites this static field, which only ever
            // holds the latest one.
            newClient = new PushPullClient();
            newClient.Endpoint.Address = new EndpointAddress(AppConfig.PushPullWebserviceAddress);
            return newClient;
        }
    }
}
