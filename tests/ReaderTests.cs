using dradavo.Desktop.FingerScanner;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using dradavo.Desktop.FingerScanner.PPService;
using Morpho.MorphoAccess.Maci;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    public class ReaderTests
    {
        private static Scanner5G Reader5G(int port)
        {
            return new Scanner5G { currentReader = new ScannerObject { ScannerIDString = "41", ScannerModel = "MA5G", IpAddress = "127.0.0.1", Port = port.ToString() } };
        }

        [Fact]
        public void A5GReaderIsLiveOnlyWhileSomethingListens()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                Settings.Set("EnableMockServices", "false");
                Scanner5G up = Reader5G(port);
                up.OpenConnection();
                Assert.True(up.currentReader.IsConnectionLive);

                listener.Stop();
                Scanner5G down = Reader5G(port);
                down.OpenConnection();
                Assert.False(down.currentReader.IsConnectionLive);
            }
            finally
            {
                listener.Stop();
                Settings.Set("EnableMockServices", "true");
            }
        }

        [Fact]
        public void A5GUserKeepsItsAdminRoleOnTheReader()
        {
            ScannerObject reader = new ScannerObject { ScannerIDString = "51", ScannerModel = "MA5G", IpAddress = "127.0.0.1", Port = "11020" };
            MA5GCommand command = new MA5GCommand(reader);
            command.EstablishConnection();
            BasicFPList fingers = new BasicFPList();
            fingers.FpList.Add(new BasicFP { UserRole = UserRights.FullAdmin, FingerIndex = 1, TemplateBuffer = new byte[] { 1, 2 } });
            fingers.FpList.Add(new BasicFP { UserRole = UserRights.FullAdmin, FingerIndex = 2, TemplateBuffer = new byte[] { 3, 4 } });
            RecordSet users = new RecordSet();
            command.BuildUserRecordList(fingers, new EmployeeRecord { FirstName = "Ann", LastName = "Lee" }, "77", users);
            reader.DatabaseProxy5G.AddUsers(users);

            UserTemplate user = command.GetTemplateIndexesById(77).Single();
            Assert.Equal((int)UserRights.FullAdmin, user.UserAccessLevel);
            Assert.Equal("Full Admin", user.UserAccessString);
        }
    }
}
