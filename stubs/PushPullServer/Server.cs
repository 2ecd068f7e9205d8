// Stand-in for the program's PushPull web service (the real server is not available here). It hosts,
// with WCF and a BasicHttpBinding without security, only the six operations the program's jobs call:
// GetReaderList, GetReaderUnit, GetLastconfigDateReader, UpdateLastConfigdateReader, SetDsVersion
// and GetUtcDateTime. The contract is a reduced copy of the client's IPushPull (same contract name
// and namespace, Action/ReplyAction and parameter names); ReaderUnit has the client's data contract
// name, namespace and members.
// Readers come from an XML data file:
//   <Readers><Reader Id="101" Name="Front door"><Scanner>...</Scanner></Reader>...</Readers>
// The last config date and the reported DS version are kept per reader in memory only.
// Usage: mono PushPullServer.exe <address> <data file>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Xml.Linq;

namespace PushPullServer
{
    [ServiceContract(Name = "IPushPull", Namespace = "http://tempuri.org/")]
    public interface IPushPull
    {
        [OperationContract(Action = "http://tempuri.org/IPushPull/GetReaderList", ReplyAction = "http://tempuri.org/IPushPull/GetReaderListResponse")]
        List<string> GetReaderList(int orderby);

        [OperationContract(Action = "http://tempuri.org/IPushPull/GetReaderUnit", ReplyAction = "http://tempuri.org/IPushPull/GetReaderUnitResponse")]
        ReaderUnit GetReaderUnit(int readerID);

        [OperationContract(Action = "http://tempuri.org/IPushPull/GetLastconfigDateReader", ReplyAction = "http://tempuri.org/IPushPull/GetLastconfigDateReaderResponse")]
        DateTime? GetLastconfigDateReader(int readerid);

        [OperationContract(Action = "http://tempuri.org/IPushPull/UpdateLastConfigdateReader", ReplyAction = "http://tempuri.org/IPushPull/UpdateLastConfigdateReaderResponse")]
        void UpdateLastConfigdateReader(int readerid);

        [OperationContract(Action = "http://tempuri.org/IPushPull/SetDsVersion", ReplyAction = "http://tempuri.org/IPushPull/SetDsVersionResponse")]
        bool SetDsVersion(int readerid, string version);

        [OperationContract(Action = "http://tempuri.org/IPushPull/GetUtcDateTime", ReplyAction = "http://tempuri.org/IPushPull/GetUtcDateTimeResponse")]
        DateTime GetUtcDateTime();
    }

    [DataContract(Name = "ReaderUnit", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class ReaderUnit
    {
        [DataMember] public string UnitID { get; set; }
        [DataMember] public string ScannerConfig { get; set; }
    }

    /// <summary>One reader from the data file plus what the program reported about it.</summary>
    public class Reader
    {
        public int Id;
        public string Name;
        public string Scanner;        // the <Scanner> element, unformatted
        public DateTime? LastConfigDate;
        public string DsVersion;
    }

    // One instance serves all calls; ConcurrencyMode.Single makes WCF run them one at a time, on its
    // own threads (not the synchronization context of the thread that opened the host).
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class Server : IPushPull
    {
        private readonly List<Reader> readers;   // in file order

        public Server(List<Reader> readers) { this.readers = readers; }

        public IList<Reader> Readers { get { return readers; } }

        /// <summary>Loads the data file, opens a host for it at the address and returns the host.</summary>
        public static ServiceHost Start(string address, string dataFile)
        {
            var host = new ServiceHost(new Server(Load(dataFile)), new Uri(address));
            host.AddServiceEndpoint(typeof(IPushPull), new BasicHttpBinding(BasicHttpSecurityMode.None), "");
            host.Open();
            return host;
        }

        public static List<Reader> Load(string dataFile)
        {
            var list = new List<Reader>();
            foreach (XElement r in XDocument.Load(dataFile).Root.Elements("Reader"))
            {
                XElement scanner = r.Element("Scanner");
                if (r.Attribute("Id") == null || scanner == null)
                    throw new FormatException(dataFile + ": each <Reader> needs an Id attribute and a <Scanner> element");
                int id = int.Parse((string)r.Attribute("Id"));
                if (list.Any(x => x.Id == id))
                    throw new FormatException(dataFile + ": reader id " + id + " appears twice");
                list.Add(new Reader { Id = id, Name = (string)r.Attribute("Name") ?? "", Scanner = scanner.ToString(SaveOptions.DisableFormatting) });
            }
            return list;
        }

        public static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono PushPullServer.exe <address> <data file>");
                Environment.Exit(1);
            }
            ServiceHost host = Start(args[0], args[1]);
            Log("listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);   // no stdin needed; stop the process to end it
            GC.KeepAlive(host);
        }

        // 0 = by reader name (the program's "sort by name"), anything else = order of the data file.
        public List<string> GetReaderList(int orderby)
        {
            IEnumerable<Reader> list = orderby == 0 ? readers.OrderBy(r => r.Name, StringComparer.OrdinalIgnoreCase) : (IEnumerable<Reader>)readers;
            List<Reader> result = list.ToList();
            Log("GetReaderList " + orderby + " -> [" + string.Join(", ", result.Select(r => r.Id)) + "]");
            return result.Select(r => r.Scanner).ToList();
        }

        public ReaderUnit GetReaderUnit(int readerID)
        {
            Reader r = Find(readerID);
            Log("GetReaderUnit " + readerID + " -> " + (r == null ? "null" : r.Name));
            return r == null ? null : new ReaderUnit { UnitID = r.Name, ScannerConfig = r.Scanner };
        }

        public DateTime? GetLastconfigDateReader(int readerid)
        {
            Reader r = Find(readerid);
            DateTime? result = r == null ? null : r.LastConfigDate;
            Log("GetLastconfigDateReader " + readerid + " -> " + Text(result));
            return result;
        }

        public void UpdateLastConfigdateReader(int readerid)
        {
            Reader r = Find(readerid);
            if (r != null) r.LastConfigDate = DateTime.Now;
            Log("UpdateLastConfigdateReader " + readerid + " -> " + (r == null ? "unknown reader" : Text(r.LastConfigDate)));
        }

        public bool SetDsVersion(int readerid, string version)
        {
            Reader r = Find(readerid);
            if (r != null) r.DsVersion = version;
            Log("SetDsVersion " + readerid + " " + (version ?? "null") + " -> " + (r != null));
            return r != null;
        }

        public DateTime GetUtcDateTime()
        {
            DateTime now = DateTime.UtcNow;
            Log("GetUtcDateTime -> " + Text(now) + " UTC");
            return now;
        }

        private Reader Find(int id) { return readers.FirstOrDefault(r => r.Id == id); }

        private static string Text(DateTime? d) { return d == null ? "null" : d.Value.ToString("yyyy-MM-dd HH:mm:ss"); }

        private static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }
}
