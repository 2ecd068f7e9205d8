// Stand-in for the MorphoAccess terminal SDK (the real SDK and the terminals are not available
// here). This file holds Terminal: Connect really opens a TCP connection to the terminal's address
// and port (3 s timeout) and throws CommunicationException when nothing answers. Everything the
// terminal would store (users per database, registry keys, clock, passwords, operation log) is
// kept in memory on the Terminal object and shared by the proxies it creates. Nothing is sent over
// the connection.
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Morpho.MorphoAccess.Maci
{
    public class Terminal
    {
        private const int ConnectTimeoutMs = 3000;

        // Password a key has until it is changed, and after ResetPassword.
        internal const string DefaultPassword = "12345";

        private TcpClient client;
        private int timeoutInMs;

        // All in-memory terminal state is guarded by this lock.
        internal readonly object Sync = new object();
        internal readonly Dictionary<int, Dictionary<string, Record>> Databases = new Dictionary<int, Dictionary<string, Record>>();
        internal readonly Dictionary<string, string> RegistryKeys = new Dictionary<string, string>();
        internal readonly Dictionary<int, string> Passwords = new Dictionary<int, string>();
        internal readonly List<OperationLog> OperationLogs = new List<OperationLog>();
        internal DateTimeSettings Clock;

        public Terminal()
        {
            Clock = new DateTimeSettings();
            Clock.SetDateTime(DateTime.Now.ToString("yyyyMMddTHHmmss"));
        }

        public void Connect(ConnectionParameters parameters, ApplicationProtocol applicationProtocol)
        {
            TcpConnectionParameters tcp = parameters as TcpConnectionParameters;
            if (tcp == null)
                throw new ArgumentException("Only TcpConnectionParameters are supported.", "parameters");

            Disconnect();

            TcpClient newClient = new TcpClient();
            try
            {
                IAsyncResult pending = newClient.BeginConnect(tcp.Address, tcp.Port, null, null);
                if (!pending.AsyncWaitHandle.WaitOne(ConnectTimeoutMs))
                    throw new CommunicationException(string.Format("No answer from {0}:{1} within {2} ms.", tcp.Address, tcp.Port, ConnectTimeoutMs));
                newClient.EndConnect(pending);
            }
            catch (SocketException ex)
            {
                newClient.Close();
                throw new CommunicationException(string.Format("Cannot connect to {0}:{1}: {2}", tcp.Address, tcp.Port, ex.Message), ex);
            }
            catch
            {
                newClient.Close();
                throw;
            }

            client = newClient;
            ApplyTimeout();
        }

        public void SetTimeoutInMs(int timeout)
        {
            timeoutInMs = timeout;
            ApplyTimeout();
        }

        public DatabaseProxy CreateDatabaseProxy(int databaseId)
        {
            return new DatabaseProxy(this, databaseId);
        }

        public ConfigProxy CreateConfigProxy()
        {
            return new ConfigProxy(this);
        }

        public LogProxy CreateLogProxy()
        {
            return new LogProxy(this);
        }

        public KeyManagementSystem CreateKeyManagementSystem()
        {
            return new KeyManagementSystem(this);
        }

        // Users of one database, created empty on first use. Call with Sync held.
        internal Dictionary<string, Record> Database(int databaseId)
        {
            Dictionary<string, Record> users;
            if (!Databases.TryGetValue(databaseId, out users))
            {
                users = new Dictionary<string, Record>();
                Databases[databaseId] = users;
            }
            return users;
        }

        private void ApplyTimeout()
        {
            if (client != null && timeoutInMs > 0)
            {
                client.SendTimeout = timeoutInMs;
                client.ReceiveTimeout = timeoutInMs;
            }
        }

        private void Disconnect()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }
    }
}
