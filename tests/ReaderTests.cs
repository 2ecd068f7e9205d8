/*
 * Checks that the 4G and 5G reader classes mark a reader's connection live by connecting to a
 * loopback TcpListener on a port the OS picks. The 5G test also stops the listener and expects a
 * fresh reader on that port not to be live.
 */
using dradavo.Desktop.FingerScanner;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    public class ReaderTests
    {
        /// <summary>
        /// Builds a 5G reader aimed at loopback, with the port passed in as a string.
        /// </summary>
        private static Scanner5G Reader5G(int port)
        {
            return new Scanner5G { currentReader = new ScannerObject { ScannerIDString = "41", ScannerModel = "MA5G", IpAddress = "127.0.0.1", Port = port.ToString() } };
        }

        [Fact]
        public void A5GReaderIsLiveOnlyWhileSomethingListens()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint once
            // Start has bound it.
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
                // A new reader is built so the result comes only from an OpenConnection against
                // the stopped port.
                Scanner5G down = Reader5G(port);
                down.OpenConnection();
                Assert.False(down.currentReader.IsConnectionLive);
            }
            finally
            {
                // Stops the listener even when an assertion fails early, and puts
                // EnableMockServices back to true for other tests.
                listener.Stop();
                Settings.Set("EnableMockServices", "true");
            }
        }

        [Fact]
        public void A4GReaderConnectsOnItsConfiguredPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Scanner4G reader = new Scanner4G { currentReader = new ScannerObject { ScannerIDString = "42", ConnectionMethod = "Ethernet", IpAddress = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString() } };
                reader.OpenConnection();
                Assert.True(reader.currentReader.IsConnectionLive);
                reader.CloseConnection();
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
