using System;
using System.Linq;
using Morpho.MorphoAccess.Maci;
using dradavo.Desktop.FingerScanner.Configuration;
using IntPtr = System.IntPtr;


namespace dradavo.Desktop.FingerScanner
{
    /// <summary>
    /// This class stores a scanner as our fingerscannersystem object. 
    /// </summary>
    public class ScannerObject
    {
        //Scanner ID Attributes       
        public string ScannerIDString { get; set; }//Scanner ID field value. Stored in DB as a string.
        /// <summary>
        /// This is kept separately from ScannerIDString, so setting one never updates the other.
        /// </summary>
        public int ScannerIDInteger { get; set; }//IDR reader enum value for the reader, derived from the Scanner ID string value
        public string ReaderName { get; set; } // Scanner to be saved using this name                
        //Configuration Attributes
        public string ConnectionMethod { get; set; }
        public string ComPort { get; set; }
        public string NetworkID { get; set; }
        public string IpAddress { get; set; }
        public string Subnet { get; set; }
        public string Port { get; set; }
        public string ScannerModel { get; set; }
        public string TaModeString { get; set; }//Stored in DB as a string
        /// <summary>
        /// This is recomputed from TaModeString on every read and has no setter, so the mode
        /// changes only by setting the string.
        /// </summary>
        public int TaModeInt//Derived from the value of TAMode string. Takes on one of the IDR enum values of the reader
        {
            get
            {
                // Matching is case-insensitive, so "On", "ON" and "on" all give 1. A null
                // TaModeString throws here rather than giving -1.
                if (TaModeString.ToLower().Equals("on"))
                {
                    return 1;
                }
                else if (TaModeString.ToLower().Equals("off"))
                {
                    return 0;
                }
                else
                {
                    // Any value other than on or off, including an empty string, gives -1, so
                    // callers can tell an unrecognised mode apart from off.
                    return -1;
                }
            }
        }
        public PhotoAttendanceConfig PhotoAttendance { get; set; }
        public string AQthreshold { get; set; }
        public string GSthreshold { get; set; }
        public string BioMatchingStrategy { get; set; }

        public string AdminPin { get; set; }

        public bool IsConnectionLive { get; set; }

        public string UnitId { get; set; }
        
        //5G objects for Morpho set at configuration time to enable us to make multiple function calls on Morpho 5G
        public DatabaseProxy DatabaseProxy5G { get; set; }
        public ConfigProxy ConfigProxy5G { get; set; }
        public LogProxy LogProxy5G { get; set; }
        /// <summary>
        /// These 5G handles stay null until configuration sets them.
        /// </summary>
        public Terminal Terminal5GComms { get; set; }

        //4G communication interface object
        public IntPtr Terminal4GComms { get; set; }

        //Interval in ms at which we repeatedly check for clear device.
        public int ReaderConfigUpdateInterval { get; set; }
    }
}
