/*
 * Tests the clear-templates form and the reader configuration code in server mode against a mock
 * service whose readers include 101. xUnit builds a new instance for each test, so the constructor
 * starts the service and turns server mode on before every test, and Dispose turns it off
 * afterwards. The form tests click buttons and compare the messages shown, while the configuration
 * tests load the reader dictionary, push a configuration and read that day's log.
 */
using dradavo.Desktop.FingerScanner;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.Configuration.Client;
using dradavo.Desktop.FingerScanner.Configuration.Interface;
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ServerModeTests : IDisposable
    {
        public ServerModeTests()
        {
            Service.Start();
            Settings.Set("syrovexscan.servermode", "true");
        }

        public void Dispose()
        {
            Settings.Set("syrovexscan.servermode", "false");
        }

        [Fact]
        public void RetrieveFillsTheReaderFromTheServiceOrSaysWhyNot()
        {
            using (frmClearTemplates form = new frmClearTemplates())
            {
                form.Show();
                TextBox id = Screen.Get<TextBox>(form, "tbScannerID");
                Button retrieve = Screen.Get<Button>(form, "btnRetrieve");
                Panel ping = Screen.Get<Panel>(form, "pnlPing");

                // Clear is refused before any reader is retrieved. Retrieve checks for an empty ID
                // before an unknown one (999), and a failed lookup leaves the ping panel disabled.
                Assert.Equal(new[] { "Reader is not selected" }, Screen.Messages(Screen.Get<Button>(form, "btnClearFp").PerformClick));
                Assert.Equal(new[] { "Reader id empty." }, Screen.Messages(retrieve.PerformClick));
                id.Text = "999";
                Assert.Equal(new[] { "Reader 999 record not found in wms." }, Screen.Messages(retrieve.PerformClick));
                Assert.False(ping.Enabled);
                id.Text = "101";
                // Reader 101 exists in the mock service, so Retrieve shows no message, fills the
                // name, IP and port, and enables the ping panel.
                Assert.Empty(Screen.Messages(retrieve.PerformClick));
                Assert.Equal(new[] { "Mock reader", "127.0.0.1", "11010" }, new[] { "tbReaderName", "tbIp", "tbPort" }.Select(box => Screen.Get<TextBox>(form, box).Text));
                Assert.True(ping.Enabled);
            }
        }

        [Fact]
        public void PingChecksTheFieldsThenTheRetrievedReader()
        {
            using (frmClearTemplates form = new frmClearTemplates())
            {
                form.Show();
                // Reader 101 is retrieved first so the IP and port boxes hold its values before
                // Ping is tried.
                Screen.Get<TextBox>(form, "tbScannerID").Text = "101";
                Screen.Messages(Screen.Get<Button>(form, "btnRetrieve").PerformClick);
                TextBox ip = Screen.Get<TextBox>(form, "tbIp");
                Button ping = Screen.Get<Button>(form, "btnPing");

                // A blank IP fails validation before any ping and is reported twice: as a message
                // and as an error on the IP box.
                ip.Text = " ";
                Assert.Equal(new[] { "Enter valid ip address and port number." }, Screen.Messages(ping.PerformClick));
                Assert.NotEqual("", Screen.Get<ErrorProvider>(form, "error").GetError(ip));
                ip.Text = "127.0.0.1";
                Assert.Equal(new[] { "Ping success." }, Screen.Messages(ping.PerformClick));
            }
        }

        [Fact]
        public void StartPushesADueConfigurationOnceAndRecordsIt()
        {
            PushPullServer.Reader mock = Service.Start().Readers.First(reader => reader.Id == 101);
            IDsmode dsmode = FactoryDsmode.GetInstace();
            ScannerDictionary.Load(dsmode, false);
            // Keys are sorted because dictionary order is not guaranteed.
            Assert.Equal(new[] { "101", "102" }, ScannerDictionary.Get().Keys.OrderBy(key => key));

            dsmode.UpdateReaderConfig(ScannerDictionary.Get()["101"]);
            // The mock records when a configuration was pushed and which application version sent
            // it.
            DateTime? pushed = mock.LastConfigDate;
            Assert.NotNull(pushed);
            Assert.Equal(AppConfig.ApplicationVersion, mock.DsVersion);
            // The log file is named after the current date, so the test reads today's file.
            string log = File.ReadAllText(Environment.ExpandEnvironmentVariables("%appdata%\\Syrovex\\Logs\\") + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            Assert.Contains("Mock SetDevicePassword", log);
            Assert.Contains("enroll.acquisition_threshold=50 result 1", log);
            Assert.Contains("Mock SetTimeAttendence=1", log);

            dsmode.UpdateReaderConfig(ScannerDictionary.Get()["101"]);
            // A second push for the same reader leaves the recorded date unchanged, so the
            // configuration goes out only once.
            Assert.Equal(pushed, mock.LastConfigDate);
        }

        [Fact]
        public void WithoutTheServiceNoReaderIsLoaded()
        {
            try
            {
                // Points the web service root at loopback port 1, where no service is expected, so
                // loading through Dsserver finds no readers. The finally block puts the usual root
                // back.
                Settings.Set("SyrovexScan_dradavo_web_service_Root", "http://127.0.0.1:1/");
                ScannerDictionary.Load(new Dsserver(), false);
                Assert.Empty(ScannerDictionary.Get());
            }
            finally
            {
                Settings.Set("SyrovexScan_dradavo_web_service_Root", "http://127.0.0.1:8744/");
            }
        }
    }
}
