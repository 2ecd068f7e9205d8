/*
 * Keeps a static map from scanner id string to Scanner instance, built from the reader XML nodes
 * that IDsmode supplies. Load must run before either Get. It discards the old map and creates an
 * empty one. For each node it fills a ScannerObject via SetScannerProperties, checks the id and TA
 * mode, gets a model-specific Scanner from the factory, registers it and creates its folders. Any
 * exception stops the loop and is logged with the id being processed, and the readers registered
 * so far stay in the map.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.Configuration.Server;
using System;
using System.Collections.Generic;
using System.Xml;

namespace dradavo.Desktop.FingerScanner
{
    public class ScannerDictionary
    {
        /// <summary>
        /// null before the first Load; Get() returns this same dictionary object, so callers share
        /// the live map.
        /// </summary>
        private static Dictionary<string, Scanner> scanners;

        /// <summary>
        /// Private constructor: the type is used only through its static members.
        /// </summary>
        private ScannerDictionary() { }

        public static Dictionary<string, Scanner> Get()
        {
            return scanners;
        }

        /// <summary>
        /// An unknown id throws KeyNotFoundException, and a call before Load throws
        /// NullReferenceException.
        /// </summary>
        public static ScannerObject Get(string scannerid)
        {
            if (string.IsNullOrEmpty(scannerid)) { throw new Exception("Scanner id is empty."); }
            return scanners[scannerid].currentReader;
        }

        public static void Load(IDsmode dsmode, bool sortByConfig)
        {
            Clear();
            // A fresh map is built on each call, so a reader dropped from configuration disappears
            // after the next Load.
            scanners = new Dictionary<string, Scanner>();
            // Holds the id of the reader being parsed so the catch block can name it.
            string readerid = string.Empty;
            try
            {
                XmlNodeList rdrlist = dsmode.GetAllReaders(sortByConfig);
                foreach (XmlNode rd in rdrlist)
                {
                    ScannerObject reader = new ScannerObject();
                    SetScannerProperties(rd, reader);
                    readerid = reader.ScannerIDString;
                    // A missing ScannerID or EnableTAFKeys value ends the load at this reader,
                    // since the throw jumps to the catch.
                    if (string.IsNullOrEmpty(reader.ScannerIDString))
                    {
                        throw new Exception("Scanner id is empty.");
                    }
                    else if (string.IsNullOrEmpty(reader.TaModeString))
                    {
                        throw new Exception(string.Format("Error code:{0}. Configuration not found for TA Mode in Scanner.Config", reader.TaModeString));
                    }

                    Log.add_log(string.Format("TA mode config is {0} for scanner id {1} ", reader.TaModeString, reader.ScannerIDString));

                    Scanner scanner = BLL.Scanners.Factory.GetScannerInstance(reader.ScannerModel);
                    // Scanner4G builds its device command from currentReader, so it is set before
                    // the scanner is used.
                    scanner.currentReader = reader;

                    // Dictionary.Add throws on a duplicate ScannerID, which ends the load at the
                    // second reader with that id.
                    scanners.Add(reader.ScannerIDString, scanner);

                    //create directories
                    if (Configuration.Paths.CreateDirectory(reader.ScannerIDString) == false)
                    {
                        // A folder failure is only logged; the scanner stays registered.
                        Log.add_log("Error creating directory for Reader Id:" + reader.ScannerIDString);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Error occured with reader id:{0}\r\n{1}", readerid, ex.ToString()));
            }
            finally
            {
                readerid = null;
            }
        }

        private static void Clear()
        {
            scanners = null;
        }

        /// <summary>
        /// Copies known child elements of a reader node onto the ScannerObject by element name;
        /// unknown names are ignored, and a later duplicate element overwrites an earlier one.
        /// </summary>
        public static void SetScannerProperties(XmlNode configNode, ScannerObject scanner)
        {
            //parse and populate the properties
            for (int i = 0; i < configNode.ChildNodes.Count; i++)
            {
                string nodeName = configNode.ChildNodes[i].Name;

                switch (nodeName)
                {
                    case "ConnectionMethod":
                        scanner.ConnectionMethod = configNode.ChildNodes[i].InnerText;
                        break;

                    case "ComPort":
                        scanner.ComPort = configNode.ChildNodes[i].InnerText;
                        break;

                    case "NetworkID":
                        scanner.NetworkID = configNode.ChildNodes[i].InnerText;
                        break;

                    case "IpAddress":
                        scanner.IpAddress = configNode.ChildNodes[i].InnerText;
                        break;

                    case "Subnet":
                        scanner.Subnet = configNode.ChildNodes[i].InnerText;
                        break;

                    case "Port":
                        scanner.Port = configNode.ChildNodes[i].InnerText;
                        break;

                    case "ScannerID":
                        // int.Parse throws FormatException for a non-numeric ScannerID, which ends
                        // up in Load's catch.
                        scanner.ScannerIDInteger = int.Parse(configNode.ChildNodes[i].InnerText);
                        scanner.ScannerIDString = configNode.ChildNodes[i].InnerText;
                        break;

                    case "ScannerType":
                        scanner.ScannerModel = configNode.ChildNodes[i].InnerText;
                        break;

                    case "EnableTAFKeys":
                        scanner.TaModeString = configNode.ChildNodes[i].InnerText;
                        break;

                    case "PhotoAttendance":
                        // Built from the whole child node rather than its text.
                        scanner.PhotoAttendance = new PhotoAttendanceConfig();
                        scanner.PhotoAttendance.SetPhotoAttendace(configNode.ChildNodes[i]);
                        break;

                    case "AcquisitionQualityThreshold":
                        scanner.AQthreshold = configNode.ChildNodes[i].InnerText;
                        break;

                    case "GlobalSecurityThreshold":
                        scanner.GSthreshold = configNode.ChildNodes[i].InnerText;
                        break;

                    case "BiometricMatchingStrategy":
                        scanner.BioMatchingStrategy = configNode.ChildNodes[i].InnerText;
                        break;

                    case "AdminPin":
                        scanner.AdminPin = configNode.ChildNodes[i].InnerText;
                        break;

                    case "ReaderConfigUpdateIntervalInHours":
                        // An empty or non-numeric value throws FormatException.
                        scanner.ReaderConfigUpdateInterval = Convert.ToInt32(configNode.ChildNodes[i].InnerText);
                        break;
                }
            }
        }
    }
}
