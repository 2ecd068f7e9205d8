/*
 * Wraps an inherited fingerprint-terminal library so callers can open a TCP/IP or serial link,
 * list, read, push and erase templates, read or erase the transaction log, and set password,
 * time-and-attendance mode and clock. Each operation reads the connection handle that
 * OpenConnection stores on the shared ScannerObject, so OpenConnection must run first and
 * CloseConnection last. Library return codes are turned into exceptions through GetErrorMessage in
 * some methods and handed back raw in others. Template listing goes through a single full-list
 * call or, when AppConfig.AddUsers4GBatch is nonzero, through fixed-size batch requests.
 */
using dradavo.Desktop.FingerScanner.BLL.Extension.Methods;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.PPService;
using System;
using System.Collections.Generic;
using System.Text;

namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    public class Morpho4GCommand:SecureAdminApi.Commands
    {
        /// <summary>
        /// Default TCP port, used only when the scanner's Port string is null or empty.
        /// </summary>
        static ushort TCPIP_PORT = 10001;
        /// <summary>
        /// Timeout value passed unchanged to the TCP/IP open call.
        /// </summary>
        static int TCPIP_TIMEOUT = 1000;

        /// <summary>
        /// Reader whose settings and connection handle every device call uses; it stays null when
        /// the parameterless constructor is used, so only GetErrorMessage, CloseConnection,
        /// ConvertToByte and GetLevels work on such an instance.
        /// </summary>
        ScannerObject scanner;

        public Morpho4GCommand()
        { }

        public Morpho4GCommand(ScannerObject currentReader)
        {
            scanner = currentReader;
        }

        public void OpenConnection()
        {
            // Cleared first so that a failed or thrown open leaves the reader marked as not live.
            scanner.IsConnectionLive = false;

            Communication_Options_Struct commOptions = new Communication_Options_Struct();
            commOptions.ipAddress = scanner.IpAddress;

            // Only the exact strings "Ethernet" and "Serial" are matched; any other value leaves
            // communicationType at the struct's default, and the branch below then depends on that
            // default.
            if (scanner.ConnectionMethod == "Ethernet")
            {
                commOptions.communicationType = Communication_Type_Enum.Ethernet;
            }
            if (scanner.ConnectionMethod == "Serial")
            {
                commOptions.communicationType = Communication_Type_Enum.Serial;
            }

            int errorCode = 0;

            if (commOptions.communicationType == Communication_Type_Enum.Ethernet)
            {
                // A non-empty Port must parse as a ushort, or Convert.ToUInt16 throws before any
                // connection is tried; for example "10001" gives 10001, while "70000" overflows.
                scanner.Terminal4GComms = BII_Open_TCPIP_Unit_MT(commOptions.ipAddress, string.IsNullOrEmpty(scanner.Port) ? TCPIP_PORT : Convert.ToUInt16(scanner.Port), TCPIP_TIMEOUT, ref errorCode);

                if (errorCode < 0)
                {
                    // The log shows the configured Port string, which is empty when the default
                    // port was used.
                    Log.add_log(string.Format("Reader id {0} ({1}:{2})..Connection Error", scanner.ScannerIDString, scanner.IpAddress, scanner.Port));
                    throw new Exception(GetErrorMessage(errorCode));
                }

                Log.add_log(string.Format("Reader id {0} ({1}:{2})..Connected", scanner.ScannerIDString, scanner.IpAddress, scanner.Port));
                scanner.IsConnectionLive = true;
            }
            else  // serial option
            {
                // Only the IP address was copied into commOptions, so the serial port and device
                // id come from the struct's defaults.
                scanner.Terminal4GComms = BII_Open_COM_Unit_MT(commOptions.serialPort, commOptions.deviceID, ref errorCode);

                if (errorCode < 0)
                {
                    throw new Exception(GetErrorMessage(errorCode));
                }

                // The reader is marked live only when a positive baud rate is set and the status
                // check after it is not negative.
                if (commOptions.baudRate > 0)
                {
                    BII_Set_Baud_Rate_MT(scanner.Terminal4GComms, commOptions.baudRate);
                    if ((errorCode = BII_Status_MT(scanner.Terminal4GComms)) < 0)
                    {
                        throw new Exception(GetErrorMessage(errorCode));
                    }
                    scanner.IsConnectionLive = true;
                }
            }
        }

        /// <summary>
        /// Builds text such as "Device Error (-28) - &lt;library text&gt;" and appends an extra
        /// explanation for the codes -28 and -412.
        /// </summary>
        public string GetErrorMessage(int errorCode)
        {
            string error = "Device Error (" + errorCode.ToString() + ")";

            try
            {
                // The library writes its message into a 255-capacity buffer, and that result's
                // text is appended.
                error += " - " + BII_Get_Error_String_MT(errorCode, 0, new StringBuilder(255)).ToString();// get the BII library error code

                if (errorCode == -28)
                {
                    error += " Mismatch with the current template admin level and those stored under the same ID";
                }

                if (errorCode == -412)
                {
                    error += " The template passed in is not supported with the version";
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while building the message is rethrown with only its message text,
                // so the original exception type is lost.
                throw new Exception("Error Occured: " + ex.Message);
            }
            return error;
        }

        /// <summary>
        /// Works on the ScannerObject passed in rather than the field; resetting the handle to zero
        /// makes a second call do nothing.
        /// </summary>
        public void CloseConnection(ScannerObject scanner)
        {
            if (scanner.Terminal4GComms != IntPtr.Zero)
            {
                BII_Close_Unit_MT(scanner.Terminal4GComms);//Close the communications device
                scanner.Terminal4GComms = IntPtr.Zero;
            }
        }

        public int GetTotalReaderTemplate()
        {
            int numberOfTemplates = BII_Get_Num_Templates_MT(scanner.Terminal4GComms);
            return numberOfTemplates;
        }

        /// <summary>
        /// Returns one Template per stored template entry, skipping ids for which IsExclude is
        /// true; any nonzero batch setting sends the work to the batched version instead.
        /// </summary>
        public List<Template> GetTemplatesIdList()
        {
            if (AppConfig.AddUsers4GBatch != 0)
            {
                Log.add_log(string.Format("4G batch processing started {0}", AppConfig.AddUsers4GBatch));
                return GetTemplatesIdListExt();
            }

            List<Template> list = new List<Template>();

            int numberOfTemplates = BII_Get_Num_Templates_MT(scanner.Terminal4GComms);
            // A negative count is a library error code, not a count.
            if (numberOfTemplates < 0)
            {
                throw new Exception(string.Format("Error while retrieve no. of templates. Code {0}", numberOfTemplates));
            }

            // Returning early avoids allocating a zero-length array and making a list call for an
            // empty reader.
            if (numberOfTemplates == 0)
            {
                return list;
            }

            // The array is sized from the count read just before, so the device is trusted to hold
            // no more entries when the list is fetched.
            BII_Template_Info_List[] templateList = new BII_Template_Info_List[numberOfTemplates];
            int ret_code = BII_Get_All_Template_Info_List_MT(scanner.Terminal4GComms, templateList, templateList.Length);



            if (ret_code < 0)
            {
                throw new Exception(GetErrorMessage(ret_code));
            }
            else
            {
                foreach (var item in templateList)
                {
                    uint templateId = (uint)item.iTemplateId;
                    if (templateId.IsExclude())
                    {
                        continue;
                    }
                    Template template = new Template();
                    template.TemplateId = templateId;
                    template.FingerIndex = item.iIndex;
                    template.BioDataType = BioType.FingerPrintTemplate;
                    list.Add(template);
                }

            }
            return list;
        }

        /// <summary>
        /// Fetches template info in rounds of AppConfig.AddUsers4GBatch entries. For 250 templates
        /// and a batch of 100, totalRounds is 2 plus 1 for the remainder of 50, so three requests
        /// start at 1, 101 and 201.
        /// </summary>
        public List<Template> GetTemplatesIdListExt()
        {
            List<Template> list = new List<Template>();

            int numberOfTemplates = BII_Get_Num_Templates_MT(scanner.Terminal4GComms);
            if (numberOfTemplates < 0)
            {
                throw new Exception(string.Format("Error while retrieve no. of templates. Code {0}", numberOfTemplates));
            }

            if (numberOfTemplates == 0)
            {
                return list;
            }

            int batch = AppConfig.AddUsers4GBatch;

            int totalRounds = numberOfTemplates / batch;
            int remainder = numberOfTemplates % batch;

            if (remainder > 0)
            {
                totalRounds++;
            }

            for (int i = 1; i <= totalRounds; i++)
            {
                int start = (i - 1) * batch;

                // Request positions are 1-based: the first round's 0 becomes 1 and later rounds
                // add 1, so (i - 1) * batch + 1 in every case.
                start = start == 0 ? 1 : start + 1;

                int templateReceivedCount = 0;
                int count = 0;

                // A fresh batch-sized array each round; the last round may be only partly filled.
                BII_Template_Info_List_Ext[] templateList = new BII_Template_Info_List_Ext[batch];

                int ret_code = BII_Get_Requested_Template_Information_MT(scanner.Terminal4GComms, start, batch, templateList, ref templateReceivedCount);
                if (ret_code < 0)
                {
                    throw new Exception("Failed to get template list.");
                }

                foreach (var item in templateList)
                {
                    // count includes excluded entries, so the loop stops after exactly the number
                    // of entries the device reported, ignoring unused array slots.
                    if (count == templateReceivedCount)
                    {
                        break;
                    }

                    uint templateId = item.iTemplateId;
                    if (templateId.IsExclude())
                    {
                        count++;
                        continue;
                    }

                    Template template = new Template();
                    template.TemplateId = templateId;
                    template.FingerIndex = item.iIndex;
                    template.BioDataType = BioType.FingerPrintTemplate;
                    list.Add(template);
                    count++;
                }
                Log.add_log(string.Format("Count={0}", templateReceivedCount));
            }
            Log.add_log(string.Format("Count={0}", list.Count));
            return list;
        }

        /// <summary>
        /// Lists every stored entry whose id equals templateid, one per finger index, with its
        /// admin level, unless that id is excluded.
        /// </summary>
        public List<UserTemplate> GetTemplatesById(uint templateid)
        {
            List<UserTemplate> list = new List<UserTemplate>();
            int numberOfTemplates = BII_Get_Num_Templates_MT(scanner.Terminal4GComms);
            if (numberOfTemplates < 0)
            {
                throw new Exception(string.Format("Error while retrieve no. of templates. Code {0}", numberOfTemplates));
            }

            if (numberOfTemplates == 0)
            {
                return list;
            }

            BII_Template_Info_List[] templateList = new BII_Template_Info_List[numberOfTemplates];
            int ret_code = BII_Get_All_Template_Info_List_MT(scanner.Terminal4GComms, templateList, templateList.Length);



            if (ret_code < 0)
            {
                throw new Exception(GetErrorMessage(ret_code));
            }
            else
            {
                foreach (var item in templateList)
                {
                    uint templateId = (uint)item.iTemplateId;

                    // The whole template list is read and filtered here, so cost grows with the
                    // total number of templates on the reader.
                    if (templateId != templateid)
                    {
                        continue;
                    }

                    if (templateId.IsExclude())
                    {
                        continue;
                    }

                    UserTemplate template = new UserTemplate();
                    int level = item.cAdmin_level;
                    template.TemplateId = templateId;
                    template.FingerIndex = item.iIndex;
                    template.BioDataType = BioType.FingerPrintTemplate;
                    template.UserAccessLevel = level;
                    // GetLevels only maps 0 and 1; any other admin level is shown as its number.
                    string levelText;
                    template.UserAccessString = GetLevels().TryGetValue(level, out levelText) ? levelText : level.ToString();
                    list.Add(template);
                }
            }
            return list;
        }

        /// <summary>
        /// Only a return code of exactly 1 counts as success here, unlike the negative-code checks
        /// elsewhere in this class.
        /// </summary>
        public byte[] RetrieveTemplateFromReader(uint id, int index)
        {
            BII_Template template = new BII_Template();
            int ret_code = BII_Get_Template_MT(scanner.Terminal4GComms, id, index, ref template);
            if (ret_code != 1)
            {
                throw new Exception("Error Occured: Template=" + id.ToString() + " index=" + index.ToString() + " cannot be retrieved from the device.");
            }

            byte[] bTemplate = template.GetBytes();
            // The struct's raw bytes are trimmed with TrimTemplateSize before they are returned,
            // the same step ConvertToByte uses.
            bTemplate = bTemplate.TrimTemplateSize();

            return bTemplate;
        }

        /// <summary>
        /// Returns the library code without checking it, leaving success handling and byte
        /// conversion to the caller, for example through ConvertToByte.
        /// </summary>
        public int RetrieveRawTemplateFromReader(uint id, int index, ref BII_Template biiTemplate)
        {
            int ret = BII_Get_Template_MT(scanner.Terminal4GComms, id, index, ref biiTemplate);
            return ret;
        }

        public byte[] ConvertToByte(BII_Template template)
        {
            byte[] byteTemplate = null;
            try
            {
                byteTemplate = template.GetBytes();
                byteTemplate = byteTemplate.TrimTemplateSize();
            }
            catch (System.Exception ex)
            {
                // The message includes the full inner exception text, stack trace included.
                throw new Exception("Error Occured: Template cannot be converted to byte format." + ex.ToString());
            }
            return byteTemplate;
        }

        public void EraseLog()
        {
            // The arguments 1 and 0 are passed to the library unchanged.
            int ret_code = BII_Erase_Transaction_Log_MT(scanner.Terminal4GComms, 1, 0);

            if (ret_code < 0)
            {
                throw new Exception(string.Format("Error occured: {0}, ", ret_code) + GetErrorMessage(ret_code));
            }
        }

        /// <summary>
        /// numberOfTransFound receives the count call's result, so on a negative count it holds
        /// that error code and null is returned while retCode is left untouched.
        /// </summary>
        public BII_Transaction_Log_Ex[] ReadLogFromReader(ref int retCode, ref int numberOfTransFound)
        {
            int count = BII_Get_Num_Transaction_Log_MT(scanner.Terminal4GComms, 0);
            numberOfTransFound = count;
            if (count < 0)
            {
                return null;
            }
            // The array is sized from the first count; count is then passed by ref to the read
            // call, so the library can change it, but the returned array keeps this size.
            BII_Transaction_Log_Ex[] log = new BII_Transaction_Log_Ex[count];
            int ret_code = BII_Read_Transaction_Log_Ex_MT(scanner.Terminal4GComms, 0, 1, ref count, log);
            retCode = ret_code;
            if (ret_code < 0)
            {
                throw new Exception(string.Format("Error occured: {0}, ", ret_code) + GetErrorMessage(ret_code));
            }

            return log;
        }

        /// <summary>
        /// The -2 start value is never returned: either the library call returns a code that is
        /// passed back unchecked, or the caught exception is rethrown as a plain Exception carrying
        /// its full text.
        /// </summary>
        public int PushTemplateToReader(byte[] templateData)
        {
            Exception exception = null;
            bool functionSucceed = false;

            int retCode = -2;

            try
            {
                retCode = BII_Send_Index_Template_MT(scanner.Terminal4GComms, templateData, 0, 0);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!functionSucceed && exception != null)
            {
                throw new Exception(exception.ToString());
            }
            return retCode;
        }

        /// <summary>
        /// Both arrays and the count are passed straight through; the caller must keep them
        /// consistent.
        /// </summary>
        public int RemoveTemplateFromReader(uint[] templateIdList, int[] fingerIndexList, int numberOfTemplates)
        {
            return BII_Erase_Templates_MT(scanner.Terminal4GComms, templateIdList, fingerIndexList, numberOfTemplates, 0);
        }

        /// <summary>
        /// Sends empty id and index arrays with a count of -1 through the same erase call that
        /// RemoveTemplateFromReader uses.
        /// </summary>
        public int ClearReader()
        {
            return BII_Erase_Templates_MT(scanner.Terminal4GComms, new uint[0], new int[0], -1, 0);
        }

        /// <summary>
        /// Builds a new two-entry map on every call, so callers such as GetTemplatesById pay for it
        /// once per matching template.
        /// </summary>
        public Dictionary<int, string> GetLevels()
        {
            Dictionary<int, string> list = new Dictionary<int, string>();
            list.Add(0, "User Id");
            list.Add(1, "VStation Enroll Id");
            return list;
        }

        /// <summary>
        /// The pin is copied into a StringBuilder for the library call; a thrown exception is
        /// rewrapped with the still-initial code -2, and any other return code is passed back
        /// unchecked.
        /// </summary>
        public int SetDevicePassword(string pin)
        {
            Exception exception = null;
            bool functionSucceed = false;

            int retCode = -2;

            StringBuilder password = new StringBuilder();

            try
            {
                password.Append(pin);

                retCode = BII_Set_Device_Password_MT(scanner.Terminal4GComms, password);
                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!functionSucceed && exception != null)
            {
                throw new Exception("Error code: " + retCode.ToString() + "\r\nDescription:" + exception.ToString());
            }
            return retCode;
        }

        public int SetTnA(int tna)
        {
            Exception exception = null;
            bool functionSucceed = false;

            int retCode = -2;

            try
            {
                // The 1 and the trailing 0 are fixed arguments; only the tna value comes from the
                // caller.
                retCode = BII_Set_Time_And_Attendance_Mode_MT(scanner.Terminal4GComms, 1, tna, 0);

                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!functionSucceed && exception != null)
            {
                throw new Exception("Error code: " + retCode.ToString() + "\r\nDescription:" + exception.ToString());
            }
            return retCode;
        }

        public int GetTnA()
        {
            int retCode = -1;
            int retType = -1;
            int retValue = -1;
            // Both the type and the value are read, but only the value is returned; a negative
            // code throws with the decoded message.
            retCode = BII_Get_Time_And_Attendance_Mode_MT(scanner.Terminal4GComms, ref retType, ref retValue);
            if (retCode < 0)
            {
                throw new Exception(GetErrorMessage(retCode));
            }
            return retValue;
        }

        public int SetReaderTimeDate(DateTime dateTime)
        {
            Exception exception = null;
            bool functionSucceed = false;

            int retCode = -2;

            try
            {
                BII_DateTime_Struct dateTimeStruct = new BII_DateTime_Struct();

                // Each part fits its field: day, month, hour, minute and second are below 256, and
                // DateTime years stop at 9999, within Int16.
                dateTimeStruct.day = (byte)dateTime.Day;
                dateTimeStruct.month = (byte)dateTime.Month;
                dateTimeStruct.year = (Int16)dateTime.Year;
                dateTimeStruct.hour = (byte)dateTime.Hour;
                dateTimeStruct.min = (byte)dateTime.Minute;
                dateTimeStruct.sec = (byte)dateTime.Second;

                // The DateTime's Kind is ignored, so the reader is set to the clock fields exactly
                // as given, with no time-zone conversion.
                retCode = BII_Set_Date_TimeEx_MT(scanner.Terminal4GComms, ref dateTimeStruct, 0);

                functionSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!functionSucceed && exception != null)
            {
                throw new Exception("Error code: " + retCode.ToString() + "\r\nDescription:" + exception.ToString());
            }
            return retCode;
        }
    }
}
