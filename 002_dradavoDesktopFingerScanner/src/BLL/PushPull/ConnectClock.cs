/*
 * Base class that wraps a fingerprint reader, reached through the native BII_* calls, together
 * with the push-pull web service client. A subclass opens a unit with OpenConnection, which stores
 * the unit's handle in m_hUnit. The reader methods below use that handle, and CloseConnection
 * releases it and resets it to zero, so reader calls must sit between an open and a close. Reader
 * failures arrive as negative return codes, which most methods turn into exceptions with text from
 * GetErrorMessage. The server methods share one pattern: call the client, Close it on success, or
 * Abort it and rethrow the error as a new Exception carrying the original's full text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dradavo.Desktop.FingerScanner.BLL;
using System.Windows.Forms;
using SecureAdminApi;
using System.Diagnostics;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Configuration;
using dradavo.Desktop.FingerScanner.BLL.Reader;
using dradavo.Desktop.FingerScanner.PPService;
using static System.String;
using BioType = dradavo.Desktop.FingerScanner.PPService.BioType;
using Template = dradavo.Desktop.FingerScanner.PPService.Template;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull
{
    public abstract class ConnectClock : Commands
    {
        /// <summary>
        /// Cleared at the start of every OpenConnection and set to true only after the chosen open
        /// path has succeeded.
        /// </summary>
        public bool IsConnectionEstablished { get; set; }
        /// <summary>
        /// Native unit handle. IntPtr.Zero means no unit is open, and CloseConnection checks for
        /// that before closing.
        /// </summary>
        private IntPtr m_hUnit = IntPtr.Zero;
        
        /// <summary>
        /// Used as the TCP port when the scanner's Port string is null or empty.
        /// </summary>
        private static ushort TCPIP_PORT = 10001;
        private static int TCPIP_TIMEOUT = 1000; //milliseconds

        protected ConnectClock()
        { }

        protected void OpenConnection(ScannerObject scanner)
        {
            // Closing first stops an earlier handle from being overwritten while its unit is still
            // open.
            CloseConnection(false);
            IsConnectionEstablished = false;

            Communication_Options_Struct connections = new Communication_Options_Struct();
            connections.ipAddress = scanner.IpAddress;
            
            //initiate communciation type
            if (scanner.ConnectionMethod == "Ethernet")
                connections.communicationType = Communication_Type_Enum.Ethernet;

            if (scanner.ConnectionMethod == "Serial")
                connections.communicationType = Communication_Type_Enum.Serial;

            int retCode = 0;

            // Any communicationType other than Ethernet falls to the default branch and opens a
            // COM unit.
            switch (connections.communicationType)
            {
                case Communication_Type_Enum.Ethernet:
                    // Convert.ToUInt16 throws on a Port that is not a whole number from 0 to
                    // 65535, for example "70000". A negative retCode throws before the flag is
                    // set.
                    m_hUnit = BII_Open_TCPIP_Unit_MT(connections.ipAddress, string.IsNullOrEmpty(scanner.Port) ? TCPIP_PORT : Convert.ToUInt16(scanner.Port), TCPIP_TIMEOUT, ref retCode);
                    if (retCode < 0)
                        throw new Exception(GetErrorMessage(retCode));
                    IsConnectionEstablished = true;
                    break;
                default:
                    m_hUnit = BII_Open_COM_Unit_MT(connections.serialPort, connections.deviceID, ref retCode);
                    if (retCode < 0)
                        throw new Exception(GetErrorMessage(retCode));

                    // The baud rate is applied and the status checked only when the struct holds a
                    // positive rate, and IsConnectionEstablished is set only in that case.
                    if (connections.baudRate > 0)
                    {
                        BII_Set_Baud_Rate_MT(m_hUnit, connections.baudRate);

                        if ((retCode = BII_Status_MT(m_hUnit)) < 0)
                            throw new Exception(GetErrorMessage(retCode));
                        IsConnectionEstablished = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Starts from "Device Error (code)" and appends the library's description, so -28 gives
        /// "Device Error (-28) - " plus that text plus the extra sentence below. Any exception
        /// while fetching the text is rethrown with a prefix, so no partial message is returned.
        /// </summary>
        protected string GetErrorMessage(int errorCode)
        {
            string MessageToReturn = $"Device Error ({errorCode})";
            try
            {
                // A StringBuilder with capacity 255 is passed as the buffer the library writes its
                // text into.
                MessageToReturn += " - " + BII_Get_Error_String_MT(errorCode, 0, new StringBuilder(255));


                if (errorCode == -28)
                    MessageToReturn = MessageToReturn + " Mismatch with the current template admin level and those stored under the same ID";

                if (errorCode == -412)
                    MessageToReturn = MessageToReturn + " The template passed in is not supported with the version";
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured: " + ex.Message);
            }
            return MessageToReturn;
        }

        protected void CloseConnection(bool showError)
        {
            // When no unit is open this does nothing, so it can run both before an open and in
            // finally blocks after one.
            if (m_hUnit != IntPtr.Zero)
            {
                BII_Close_Unit_MT(m_hUnit);
                m_hUnit = IntPtr.Zero;
            }
        }

        protected int GetTotalReaderTemplate()
        {
            // Returns the raw count, so a negative device code reaches the caller unchecked.
            return BII_Get_Num_Templates_MT(m_hUnit);
        }

        protected List<Template> GetTemplatesIdList()
        {
            var listOfIds = new List<Template>();
            
            BII_Template_Info_List[] template_Info_lists;
            int total_template;

            // The count is read first to size the buffer. A negative count throws, and zero
            // returns the empty list without making the second call.
            total_template = BII_Get_Num_Templates_MT(m_hUnit);
            Debug.Print("Number of Templates : " + total_template);

            if (total_template < 0)
                throw new Exception($"Error while retrieve no. of templates. Code {total_template}");

            if (total_template == 0)
                return listOfIds;

            template_Info_lists = new BII_Template_Info_List[total_template];

            int retCode = BII_Get_All_Template_Info_List_MT(m_hUnit, template_Info_lists, template_Info_lists.Length);
            if (retCode < 0)
                throw new Exception(GetErrorMessage(retCode));

            foreach (BII_Template_Info_List item in template_Info_lists)
            {
                // The id is cast to uint, and ids for which IsExclude returns true are left out of
                // the result.
                var itemid = (uint)item.iTemplateId;
                
                if (!itemid.IsExclude())
                {
                    var template = new Template();
                    template.TemplateId = itemid;
                    template.FingerIndex = item.iIndex;
                    template.BioDataType = BioType.FingerPrintTemplate;
                    listOfIds.Add(template);
                }
            }

            return listOfIds;
        }

        /// <summary>
        /// Performs the same read as GetTemplatesIdList but keeps only entries whose id equals
        /// templateid. An id enrolled on several fingers therefore yields one entry per finger
        /// index. Each entry also carries cAdmin_level cast to Types.UserType, along with that
        /// level's GetString text.
        /// </summary>
        protected List<UserTemplate> GetTemplatesById(uint templateid)
        {
            var List = new List<UserTemplate>();

            BII_Template_Info_List[] template_Info_lists;
            int total_template;

            total_template = BII_Get_Num_Templates_MT(m_hUnit);
            Debug.Print("Number of Templates : " + total_template);

            if (total_template < 0)
                throw new Exception($"Error while retrieve no. of templates. Code {total_template}");

            if (total_template == 0)
                return List;

            template_Info_lists = new BII_Template_Info_List[total_template];

            int retCode = BII_Get_All_Template_Info_List_MT(m_hUnit, template_Info_lists, template_Info_lists.Length);
            if (retCode < 0)
                throw new Exception(GetErrorMessage(retCode));

            foreach (BII_Template_Info_List item in template_Info_lists)
            {
                var itemid = (uint)item.iTemplateId;
                if (itemid == templateid && !itemid.IsExclude())
                {
                    var template = new UserTemplate();
                    var level = (Types.UserType)item.cAdmin_level;
                    template.TemplateId = itemid;
                    template.FingerIndex = item.iIndex;
                    template.BioDataType = BioType.FingerPrintTemplate;
                    template.UserAccessLevel = level;
                    template.UserAccessString = level.GetString();
                    List.Add(template);
                }
            }

            return List;
        }

        protected byte[] RetrieveTemplateFromReader(uint id, int index)
        {
            BII_Template biitemplate = new BII_Template();
            byte[] templatedata = null;

            int retCode = BII_Get_Template_MT(m_hUnit, id, index, ref biitemplate);

            // Only a return code of exactly 1 counts as success. Any other value throws with a
            // fixed message instead of the GetErrorMessage text.
            if (retCode != 1)
                throw new Exception("Error Occured: Template cannot be retrieved from the device.");

            templatedata = biitemplate.GetBytes();
            templatedata = templatedata.TrimTemplateSize();
            return templatedata;
        }

        /// <summary>
        /// Raw variant that fills biiTemplate and hands back the device code unchanged. The caller
        /// can then edit the structure and send it again, as UpdateReaderTemplate does.
        /// </summary>
        protected int RetrieveRawTemplateFromReader(uint id, int index, ref BII_Template biiTemplate)
        {
            return BII_Get_Template_MT(m_hUnit, id, index, ref biiTemplate);
        }

        /// <summary>
        /// Performs the same conversion as the tail of RetrieveTemplateFromReader, but any failure
        /// is rethrown with the inner exception's text appended.
        /// </summary>
        protected byte[] ConvertToByte(BII_Template template)
        {
            byte[] data = null;
            try
            {
                data = template.GetBytes();
                data = data.TrimTemplateSize();
            }
            catch (Exception ex)
            {
                throw new Exception("Error Occured: Template cannot be converted to byte format." + ex);
            }
            return data;
        }

        /// <summary>
        /// Returns the device code unchanged, so each caller decides how to treat a negative value.
        /// </summary>
        protected int StoreTemplateToReader(byte[] template)
        {
            const byte replaceifExist = 0;
            int retCode = BII_Send_Index_Template_MT(m_hUnit, template, 0, replaceifExist);
            return retCode;
        }

        /// <summary>
        /// templateIdList and fingerIndexList are paired by position, and numberOfTemplates tells
        /// the call how many pairs to erase. The device code is returned unchecked.
        /// </summary>
        protected int RemoveTemplateFromReader(uint[] templateIdList, int[] fingerIndexList, int numberOfTemplates)
        {
            return BII_Erase_Templates_MT(m_hUnit, templateIdList, fingerIndexList, numberOfTemplates, 0);
        }

        public void EraseLog()
        {
            int iRetCode = -1;

            iRetCode = BII_Erase_Transaction_Log_MT(m_hUnit, 1, 0);
            // A negative code throws with the code and its library text.
            if (iRetCode < 0)
                throw new Exception($"Error occured: {iRetCode}, " + GetErrorMessage(iRetCode));
        }

        /// <summary>
        /// Reads the transaction log into an array sized by the count queried just before the read.
        /// numberOfTransFound receives that count even when it is negative, and in that case null
        /// is returned without reading. retCode receives the read call's code before that code is
        /// checked.
        /// </summary>
        public BII_Transaction_Log_Ex[] ReadLogFromReader(ref int retCode, ref int numberOfTransFound) 
        {
            var numTrans = BII_Get_Num_Transaction_Log_MT(m_hUnit, 0);
            numberOfTransFound = numTrans;
            if (numTrans < 0)
                return null;
            
            var transLogCollections = new BII_Transaction_Log_Ex[numTrans];

            var iRetCode = BII_Read_Transaction_Log_Ex_MT(m_hUnit, 0, 1, ref numTrans, transLogCollections);
            retCode = iRetCode;

            if (iRetCode < 0)
                throw new Exception($"Error occured: {iRetCode}, " + GetErrorMessage(iRetCode));

            return transLogCollections;
        }

        /// <summary>
        /// Reads the .tem file at fileLocation through ConvertFromTem, then sends its bytes to the
        /// server with the template key and scanner id. The file read happens before the try, so
        /// its errors reach the caller without the client being aborted or closed.
        /// </summary>
        protected PushTemplateStatusRecord PushNewTemplateToDB(uint templateId, int FingerIndex, BioType biotype,
            int scannerId, string fileLocation)
        {
            byte[] templateData = null;
            templateData = fileLocation.ConvertFromTem();
            Template template = new Template()
            {
                TemplateId = templateId,
                FingerIndex = FingerIndex,
                BioDataType = biotype
            };

            Exception exception = null;
            bool isSuccess = false;
            PushTemplateStatusRecord pushStatus = null;
            try
            {
                pushStatus = PushPullMain.PushPullWebservice.GetClient().PushTemplateToDatabase(template, templateData, scannerId);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            // isSuccess stays false only when the call threw. The client is then aborted and the
            // error rethrown as a plain Exception whose message is the original's ToString text,
            // so the original exception type is not kept.
            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            // On success the client is closed before the server's result is returned.
            PushPullMain.PushPullWebservice.GetClient().Close();
            return pushStatus;
        }

        /// <summary>
        /// Reports lastTemplate as the scanner's last synced template and returns the server's
        /// flag. Failures follow the same Abort-and-rethrow pattern.
        /// </summary>
        protected bool UpdateLastSyncDate(int scannerId, Template lastTemplate)
        {
            Exception exception = null;
            bool isSuccess = false;
            bool isUpdated = false;
            try
            {
                isUpdated = PushPullMain.PushPullWebservice.GetClient().UpdateReaderLastSyncDate(scannerId, lastTemplate);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return isUpdated;
        }

        /// <summary>
        /// Sends the reader's template total to the server and returns whether the server reports
        /// the update as done.
        /// </summary>
        protected bool UpdateReaderTotalTemplatesOnServer(int scannerId, int templateTotal)
        {
            Exception exception = null;
            bool isSuccess = false;
            bool isUpdated = false;
            try
            {
                isUpdated = PushPullMain.PushPullWebservice.GetClient().UpdateReaderTemplateTotal(scannerId, templateTotal);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return isUpdated;
        }

        /// <summary>
        /// Sends the version string for the scanner and returns the server's flag.
        /// </summary>
        public bool UpdateDsVersionOnServer(int scannerId, string version)
        {
            Exception exception = null;
            bool isSuccess = false;
            bool isUpdated = false;
            try
            {
                isUpdated = PushPullMain.PushPullWebservice.GetClient().SetDsVersion(scannerId, version);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return isUpdated;
        }

        /// <summary>
        /// isClearExisting is passed by ref, so the value the server sets reaches the caller along
        /// with the template list.
        /// </summary>
        protected List<Template> GetAllTemplatesFromServer(int scannerId, PushPullSyncSettings setting, ref bool isClearExisting, BioType bioType)
        {
            Exception exception = null;
            bool isSuccess = false;
            List<Template> listTemplates = null;
            try
            {
                listTemplates = PushPullMain.PushPullWebservice.GetClient().GetAllTemplates(scannerId, setting, ref isClearExisting, bioType);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return listTemplates;
        }

        /// <summary>
        /// The template id is sent as its decimal string, for example 42 becomes "42".
        /// </summary>
        protected byte[] GetSingleTemplateFromServer(uint templateId, int fingerIndex, BioType bioType, int readerId)
        {
            Exception exception = null;
            bool isSuccess = false;
            byte[] templatebytes = null;
            try
            {
                templatebytes = PushPullMain.PushPullWebservice.GetClient().GetTemplate(templateId.ToString(), fingerIndex, bioType, readerId);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return templatebytes;
        }

        /// <summary>
        /// Asks the server which templates of the given bio type should be removed from this
        /// reader.
        /// </summary>
        protected List<Template> GetDisableContactListFromServer(int readerId, BioType bioType)
        {
            Exception exception = null;
            bool isSuccess = false;
            List<Template> disabledList = null;
            try
            {
                disabledList = PushPullMain.PushPullWebservice.GetClient().GetTemplatesToRemoveFromReader(readerId, bioType);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return disabledList;
        }

        /// <summary>
        /// Wraps the reader write in the same try, Abort and Close steps as the server calls, and
        /// returns the reader's code unchanged.
        /// </summary>
        protected int PushTemplateToReader(byte[] templateData)
        {
            Exception exception = null;
            bool isSuccess = false;
            int retcode = -2;
            try
            {
                retcode = StoreTemplateToReader(templateData);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return retcode;
        }

        /// <summary>
        /// Fetches the server's ReaderUnit record for the scanner, or throws through the shared
        /// pattern.
        /// </summary>
        protected ReaderUnit GetReaderUnitFromServer(int scannerId)
        {
            Exception exception = null;
            bool isSuccess = false;
            ReaderUnit readerUnit = null;
            try
            {
                readerUnit = PushPullMain.PushPullWebservice.GetClient().GetReaderUnit(scannerId);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return readerUnit;
        }

        protected void SetReaderTemplatesInactive(List<Template> listDiff)
        {
            Exception exception = null;
            bool isSuccess = false;
            try
            {
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
        }

        /// <summary>
        /// Sends listDiff to the server to be archived for this reader and bio type, and returns
        /// the count the server reports.
        /// </summary>
        public int SetReaderTemplatesArchiveUpdate(List<Template> listDiff, int readerId, BioType bioType)
        {
            Exception exception = null;
            bool isSuccess = false;
            int archivedCount = 0;
            try
            {
                archivedCount = PushPullMain.PushPullWebservice.GetClient().ArchiveTemplateListFromReader(listDiff, readerId, bioType);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            if (!isSuccess)
            {
                PushPullMain.PushPullWebservice.GetClient().Abort();
                if (exception != null)
                    throw new Exception(exception.ToString());
            }

            PushPullMain.PushPullWebservice.GetClient().Close();
            return archivedCount;
        }
    }
}
