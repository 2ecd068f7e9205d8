/*
 * Wraps a MorphoAccess terminal reached over TCP. EstablishConnection opens the link and stores
 * the terminal and its database, config and log proxies on the shared ScannerObject, so it must
 * run, and succeed, before the reader operations that use those stored objects. User records are
 * built from fingerprint templates and employee names, read back, copied, written to disk as
 * serialized templates, or removed in batches. Reader settings, the clock and the device password
 * are changed through the config proxy and the terminal. Many failures are logged through Log
 * rather than thrown, and results come back as 1/-1 codes, empty lists or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Morpho.MorphoAccess;
using Morpho.MorphoAccess.Maci;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.BLL.Extension.Methods;
using dradavo.Desktop.FingerScanner.Configuration;
using Log = dradavo.Desktop.FingerScanner.BLL.General.Writelog.Log;

namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    /// <summary>
    /// MA5GCommand class - Sends commands to a MorphoAccess reader
    /// </summary>
    public class MA5GCommand
    {

        /// <summary>
        /// Shared reader state: EstablishConnection writes the proxies, terminal and
        /// IsConnectionLive into it, and the other methods read the proxies from it.
        /// </summary>
        private ScannerObject scanner;

        /// <summary>
        /// Keeps a reference to the caller's ScannerObject rather than a copy, so connection state
        /// set here is visible to the caller.
        /// </summary>
        public MA5GCommand(ScannerObject currentReader)
        {
            scanner = currentReader;
        }

        /// <summary>
        /// Connection errors are logged and reported only through scanner.IsConnectionLive, not
        /// thrown, so callers must check that flag afterwards.
        /// </summary>
        public void EstablishConnection()
        {
            ConnectionParameters cp;
            Terminal terminal;
            try
            {
                // Only TypeInitializationException is caught here; a non-numeric port or one above
                // 65535 makes Convert.ToUInt16 throw FormatException or OverflowException, which
                // leaves this method.
                cp = new TcpConnectionParameters(scanner.IpAddress, Convert.ToUInt16(scanner.Port));
               
            }
            catch (TypeInitializationException ex)
            {
                Log.add_log(ex.ToString());
                throw new Exception("Parameters are not correct. Connection failed.");
            }

            terminal = new Terminal();
            try
            {
                // With mock services enabled, Connect is skipped, but the timeout and proxies
                // below are still set up on the unconnected terminal and the connection is marked
                // live.
                if (!AppConfig.EnableMockServices)
                {
                    // A "2G" model selects the AP_3a protocol and any other value selects
                    // LEGACY_MA5G; a null ScannerModel throws here and ends in the general catch
                    // with IsConnectionLive false.
                    if (scanner.ScannerModel.Equals("2G"))
                        terminal.Connect(cp, ApplicationProtocol.AP_3a);
                    else
                        terminal.Connect(cp, ApplicationProtocol.LEGACY_MA5G);
                }

                terminal.SetTimeoutInMs(15000);
                // The proxies are stored only after Connect returns, so a failed connection leaves
                // any earlier proxies on the scanner untouched.
                scanner.DatabaseProxy5G = terminal.CreateDatabaseProxy(0);
                scanner.ConfigProxy5G = terminal.CreateConfigProxy();
                scanner.LogProxy5G = terminal.CreateLogProxy();
                scanner.Terminal5GComms = terminal;
                scanner.IsConnectionLive = true;

                Log.add_log("Reader id " + scanner.ScannerIDString + " (" + scanner.IpAddress + ":" + scanner.Port + ")..Connected"); 
            }
            catch (CommunicationException)
            {
                // A failed attempt marks the scanner as not live, even if an earlier connection
                // had succeeded.
                scanner.IsConnectionLive = false;
                Log.add_log("Reader id " + scanner.ScannerIDString + " (" + scanner.IpAddress + ":" + scanner.Port + ")..Connection Error");
            }
            catch (Exception ex)
            {
                scanner.IsConnectionLive = false;
                Log.add_log_basic("Reader id " + scanner.ScannerIDString + " (" + scanner.IpAddress + ":" + scanner.Port + ")...Connection Error", ex);
                 
            } 
        }

        public void ClearReader()
        {
            // Erases every user record held by database 0, the database the proxy was created for.
            scanner.DatabaseProxy5G.EraseDatabase();
        }

        public void CloseConnection()
        {

        }

        /// <summary>
        /// Reads only the public fields of all records, so no template data is read; each id that
        /// passes the IsExclude filter becomes one Template entry.
        /// </summary>
        public List<PPService.Template> GetTemplateIdList()
        {

            List<dradavo.Desktop.FingerScanner.PPService.Template> lstIDs = new List<PPService.Template>();
            RecordSet userset = scanner.DatabaseProxy5G.RetrieveAllPublicFields(0);
          
            // An empty database gives an empty list, not null.
            if (userset.Count() == 0)
            {
                return lstIDs;
            }
            else
            {

                // Loop through the user list and get the template number from each record.
                IRecordSetIterator recordIterator = userset.Iterator();
                while (recordIterator.HasNext())
                {
                    //add all templates ids to list
                    Record tempRecord = recordIterator.Next();


                    // Record ids are assumed numeric; a non-numeric id makes Convert.ToUInt32
                    // throw, and nothing here catches it.
                    uint templateId = Convert.ToUInt32(tempRecord.GetRecordId());
                    if (!templateId.IsExclude())
                    {
                        PPService.Template userTemp = new dradavo.Desktop.FingerScanner.PPService.Template();
                        userTemp.TemplateId = templateId;
                        // No per-finger data is read here, so FingerIndex is set to -1 rather than
                        // to a real finger index.
                        userTemp.FingerIndex = -1;
                        userTemp.BioDataType = dradavo.Desktop.FingerScanner.PPService.BioType.MaSigmaFPTemplate;
                        lstIDs.Add(userTemp);
                    }

                }
            }

            return lstIDs;
        }
        /// <summary>
        /// Retrieval errors are logged and the method returns nothing, so callers learn nothing
        /// about the outcome.
        /// </summary>
        private void RetrieveUserRecords(RecordSet userList)
        {
            
                List<PPService.Template> lstIDs = new List<PPService.Template>();
                try
                {

                    // Retrieve the list of user records from the database. A status list is also returned,
                    // for each user identifier alerting if an error occurred during the retrieve.
                    StatusSet status = scanner.DatabaseProxy5G.RetrieveUsers(userList);

                    // Check any of the erroneous identifiers.
                    StatusSetIterator statusIterator = status.Iterator();
                    // Every status in the set is logged with the "Error Status" text, whether or
                    // not it is an error.
                    while (statusIterator.HasNext())
                    {
                        Status st = statusIterator.Next();
                        Log.add_log(string.Format( "Error Status id ({0}) value ({1})", st.GetIdentifier(), st.GetValue() ));
                    }

                    // Check the global status in case something more global failed.
                    if (status.GetGlobalStatus() != StatusValue.ST_OK)
                    {
                        Log.add_log("Operation result " + status.GetGlobalStatus().ToString());
                        return;
                    }

                }
                catch (Exception ex)
                {
                    Log.add_log("Error: " + ex.ToString());
                } 
        }

        /// <summary>
        /// Returns the record for one id, or null when the id is not found, the global status is
        /// not OK, the id is excluded, or any exception occurs.
        /// </summary>
        public Record FindUser(string userid)
        {

                try
                {

                    RecordSet recordSet = new RecordSet();
                    // The lookup set holds one record carrying only the id; the records read
                    // further down come from this same set, so the code relies on RetrieveUsers
                    // filling in those records.
                    recordSet.Add(new Record(userid));
                   

                    // Retrieve the list of user records from the database. A status list is also returned,
                    // for each user identifier alerting if an error occurred during the retrieve.
                    StatusSet status = scanner.DatabaseProxy5G.RetrieveUsers(recordSet);

                    // Check any of the erroneous identifiers.
                    StatusSetIterator statusIterator = status.Iterator();
                    while (statusIterator.HasNext())
                    {
                        Status st = statusIterator.Next();
                        Log.add_log(string.Format("Error Status id ({0}) value ({1})", st.GetIdentifier(), st.GetValue()) );
                    }

                    // Check the global status in case something more global failed.
                    if (status.GetGlobalStatus() == StatusValue.ST_OK)
                    {
                        RecordSetIterator recordIterator = recordSet.Iterator();
                        while (recordIterator.HasNext())
                        {
                            Record tempRecord = recordIterator.Next();

                            // A non-numeric userid throws in Convert.ToUInt32, and the catch below
                            // turns that into a null result.
                            uint templateId = Convert.ToUInt32(tempRecord.GetRecordId());
                            if (!templateId.IsExclude())
                            {

                                // The string id is compared as well as excluded ids being skipped,
                                // so an excluded id gives null even when the reader holds it.
                                if (userid.Equals(tempRecord.GetRecordId()))
                                {
                                    return tempRecord;

                                }
                                
                            }

                        }
                    }
                    else
                    {
                        Log.add_log("Operation result " + status.GetGlobalStatus().ToString());
                    }

                }
                catch (Exception ex)
                {
                    Log.add_log("Error: " + ex.ToString());
                } 

            return null;
        }

        /// <summary>
        /// Builds one reader record for userid with names, role, an access rule and two
        /// fingerprints, and appends it to userList. itemsadded is never changed, so -1 is returned
        /// on every path; success shows only as the new entry in userList.
        /// </summary>
        public int BuildUserRecordList(BasicFPList fpList, PPService.EmployeeRecord employeeRecord,string userid, RecordSet userList)
        {
            int itemsadded = -1;
            try
            {

               // FpList must hold at least two entries, the first used as left and the second as
               // right; with fewer, the index throws, the catch logs it, and nothing is added.
               BioData left = GetBioData(fpList.FpList[0]);

               BioData right = GetBioData(fpList.FpList[1]);
               
               IRecord aRecord = new Record();
               aRecord.SetRecordId(userid);


               string fname = employeeRecord.FirstName;
               string lname = employeeRecord.LastName;

               // Names longer than 25 characters are cut to their first 25; the inner empty check
               // cannot be reached with an empty name because the outer condition already rules
               // that out.
               if (!string.IsNullOrEmpty(fname) && fname.Length > 25)
               {
                   fname = String.IsNullOrEmpty(fname) ? "" : fname.Substring(0, 25);
               }

               if (!string.IsNullOrEmpty(lname) && lname.Length > 25)
               {
                   lname = String.IsNullOrEmpty(lname) ? "" : lname.Substring(0, 25);
               }

               // Encoding.UTF8.GetBytes throws on a null string, so a null first or last name ends
               // in the catch and the record is not added.
               byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(fname);
               byte[] lastnameBytes = System.Text.Encoding.UTF8.GetBytes(lname);

               // The role comes only from the first template's UserRole; ConvertUserRights later
               // rebuilds it from the last byte of this field.
               byte[] roleBytes = HelperFunc.MakeByteArrayFromInt((int)fpList.FpList[0].UserRole);

               aRecord.SetUserDataField("first_name", nameBytes);
               aRecord.SetUserDataField("name", lastnameBytes);
               aRecord.SetUserDataField("user_role", roleBytes);

               // Create a user access rule
               // (Each time the user access rule is modified, the user has to be written back into the database !)
               Ma5gUserAccessRule rule = new Ma5gUserAccessRule();

               // Store the default value of the rule and access policy of the user
               rule.SetAllowBioSubstitution(false);
               // These settings describe the user's access policy; the rule is serialized into the
               // user_rule field only at the end, so later changes to it would not be stored.
               rule.SetControlCheckFingerBioControl(false);
               rule.SetControlCheckPinControl(false);
               rule.SetControlCheckUserAccessFaceAuthRule(UserAccessFaceAuthRuleType.FPFU);
               rule.SetReferenceCheckSmartCard(true);
               rule.SetReferenceCheckTerminal(true);
               rule.SetTriggerCheckContactless(true);
               rule.SetTriggerCheckExternalPort(true);
               rule.SetTriggerCheckFingerBio(true);
               rule.SetTriggerCheckKeyboard(true);

               // Add the rule infos to the user
               aRecord.SetNoCheckOnTemplate(DuplicateTemplateDetection.ID_IS_IN_DATABASE);
               // Both BioData values come from GetBioData, which returns null on failure; they are
               // added as given, without a null check.
               aRecord.AddBioData(left);
               aRecord.AddBioData(right);
                
                // aRecord was created as a Record, so this cast succeeds, and SetUserDataField on
                // it changes the same object that is then added.
                Record newrec = aRecord as Record;
                newrec.SetUserDataField("user_rule", rule.Serialize());

                userList.Add(newrec);
                



            }
            catch (Exception ex)
            {
                Log.add_log(string.Format( "Error - {0}",ex.ToString()) );
            }
            return itemsadded;
        }

        /// <summary>
        /// Returns fresh copies of the records filled by RetrieveUsers. If the global status is not
        /// OK, the set is empty; if an exception occurs, it holds the records copied before the
        /// exception, and the message goes only to the local errors string.
        /// </summary>
        public RecordSet GetUsersFromReader(RecordSet userList)
        {
            string errors = string.Empty;

            RecordSet personList = new RecordSet();

            try
            {
                // Retrieve the list of user records from the database. A status list is also returned,
                // for each user identifier alerting if an error occurred during the retrieve.
                StatusSet status = scanner.DatabaseProxy5G.RetrieveUsers(userList);

                // Check the global status in case something more global failed.
                if (status.GetGlobalStatus() == StatusValue.ST_OK)
                {
                    RecordSetIterator recordIterator = userList.Iterator();
                    while (recordIterator.HasNext())
                    {
                        Record record = recordIterator.Next();

                        // Each copy keeps the id, the four user data fields written by
                        // BuildUserRecordList, and every BioData entry.
                        Record newrec = new Record(record.GetRecordId());
                        foreach (string field in new[] { "first_name", "name", "user_role", "user_rule" })
                            newrec.SetUserDataField(field, record.GetUserDataField(field).ToArray());

                        for (uint j = 0; j < record.GetBioDataListSize(); ++j)
                        {
                            BioData bioData = record.GetBioData(j);
                            newrec.AddBioData(bioData);
                        }
                        personList.Add(newrec);
                    }

                }

            }
            catch (Exception ex)
            {
                errors = "\n" + ex.Message;
            }
            return personList;
        }

        /// <summary>
        /// Turns one stored template into SDK BioData, or returns null and logs the error if
        /// building it throws.
        /// </summary>
        private BioData GetBioData(BasicFP fingertemplate)
        {

            try
            {
                ByteVector buffer = new ByteVector();

                // Copies the template one byte at a time into the SDK's ByteVector; a null
                // TemplateBuffer throws here and yields null.
                for (int x = 0; x < fingertemplate.TemplateBuffer.Length; x++)
                {
                    buffer.Add(fingertemplate.TemplateBuffer[x]);
                }

                BioData aBioData = null;
                // Format 0 is passed as BDF_UNKNOWN; any other value is cast directly to
                // BioDataFormat, and the finger index becomes the BioData identifier.
                if (fingertemplate.TemplateFormat == 0)
                    aBioData = new BioData(buffer, BioDataType.BDT_RAW, BioDataFormat.BDF_UNKNOWN, fingertemplate.FingerIndex);
                else
                    aBioData = new BioData(buffer, BioDataType.BDT_RAW, (BioDataFormat)fingertemplate.TemplateFormat, fingertemplate.FingerIndex);

                return aBioData;
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Error: {0}", ex.ToString()) );
                return null;
            }

        }

        /// <summary>
        /// Get all status values of a transaction
        /// </summary>
        /// <param name="statset"></param>
        public void getStatusValues(StatusSet statset)
        {
            // i counts every status, not only errors, so the logged number is the position in the
            // whole set: for a warning followed by an error, the error is logged as #2.
            StatusSetIterator statusListIt = statset.Iterator();
            int i = 0;
            while (statusListIt.HasNext())
            {
                i++;
                Status st = statusListIt.Next();
                StatusValue statva = st.GetValue();
                string identifier = st.GetIdentifier();
                bool isWarning = st.IsWarning();
                bool isError = st.IsError();
                if (isError)
                {
                    Log.add_log(string.Format("Error #{0}: {1} : {2}", i.ToString(), identifier, statva.ToString()));
                }

            }
        }

        /// <summary>
        /// Returns 1 when the last RemoveUsers call reported OK, -1 when any batch failed or the
        /// last status is not OK, and 0 when no removal call was made.
        /// </summary>
        public int RemoveTemplateFromReader(StringVector userList)
        {
            //Remove the users
            int retcode = -1;
            StringVector splitRemovalList = new StringVector();

            int itemcount = 0;
            int totalRemoved = 0;
            StatusSet status = null; 

            //If batch size is 0, then remove in one go
            if (AppConfig.RemoveUsersSigmaBatch == 0)
            {
                // With batch size 0, the whole list goes to the reader in one call, even when it
                // is empty.
                status = scanner.DatabaseProxy5G.RemoveUsers(userList);
                retcode = 1;
            }
            else
            {
                // With batch size 3 and 7 ids, full batches of 3 are sent at the 3rd and 6th id,
                // and the leftover single id is sent after the loop.
                foreach (string templateid in userList)
                {
                    splitRemovalList.Add(templateid);
                    itemcount++;

                    //Remove up to batch
                    if (itemcount == AppConfig.RemoveUsersSigmaBatch)
                    {
                        // A failed batch stops the loop; itemcount then equals the batch size, so
                        // the leftover step below is skipped.
                        status = scanner.DatabaseProxy5G.RemoveUsers(splitRemovalList);
                        if (status.GetGlobalStatus() == StatusValue.ST_OK)
                        {
                            retcode = 1;
                            splitRemovalList.Clear();
                            totalRemoved = totalRemoved + itemcount;
                            itemcount = 0;
                            Log.add_log(string.Format("{0} removed", totalRemoved));
                            

                        }
                        else
                        {
                            Log.add_log(string.Format("Error occured"));
                            retcode = -1;
                            break;
                        }
                    }

                }


                //Remove any remaining users
                if (itemcount < AppConfig.RemoveUsersSigmaBatch && itemcount > 0)
                {

                    status = scanner.DatabaseProxy5G.RemoveUsers(splitRemovalList);
                    if (status.GetGlobalStatus() == StatusValue.ST_OK)
                    {
                        retcode = 1;
                    }
                    else
                    {
                        retcode = -1;
                    }
                    totalRemoved = totalRemoved + itemcount;

                }

                Log.add_log(string.Format("Total records {0} saved to device", totalRemoved));

            }

            // status is still null only when no batch was sent, such as a batched run over an
            // empty list.
            if (status == null)
            {
                return 0;
            }

            // Only the last status set is examined here, so per-id errors from earlier successful
            // batches are not listed.
            if (status.GetGlobalStatus() != StatusValue.ST_OK)
            {
                StatusSetIterator statusIterator = status.Iterator();
                while (statusIterator.HasNext())
                {
                    Status st = statusIterator.Next();
                    Log.add_log(string.Format("Error removing user id: {0} code:value {1}", st.GetIdentifier(), st.GetValue()));
                }
                retcode = -1;
            }


            Log.add_log("Operation result " + status.GetGlobalStatus().ToString());


            return retcode;
        }

        /// <summary>
        /// The list holds at most one entry, built from the record found by FindUser, and is empty
        /// when the id is not found.
        /// </summary>
        public List<UserTemplate> GetTemplateIndexesById(uint templateid)
        {
            List<UserTemplate> templates = new List<UserTemplate>();
            Record record = FindUser(templateid.ToString());
            if (record != null)
            {
                uint tmpid= Convert.ToUInt32(record.GetRecordId());
                UserTemplate userTemplate = new UserTemplate();

                ByteVector roleBuffer = record.GetUserDataField("user_role");
                // The role byte is turned into an access level that also indexes SigmaAccessLevels
                // to get its display text.
                int converteduserright = (int)ConvertUserRights(roleBuffer);
                userTemplate.TemplateId = tmpid;
                userTemplate.FingerIndex = -1;
                userTemplate.BioDataType = PPService.BioType.MaSigmaFPTemplate;
                userTemplate.UserAccessLevel = converteduserright;
                userTemplate.UserAccessString = SigmaAccessLevels.Get()[converteduserright];
                templates.Add(userTemplate);

            }
            return templates;
        }

        public int TotalUsers()
        {
            // GetUsedRecords is cast to int, so a count above int.MaxValue would wrap to a
            // negative number.
            return (int) scanner.DatabaseProxy5G.GetUsedRecords();
        }

        /// <summary>
        /// Writes each fingerprint of each requested user to its own file named path + id + "_" +
        /// finger index + filetype; path is joined by plain concatenation, so it must already end
        /// with a directory separator.
        /// </summary>
        public void SaveTemplateFromReaderToNew(RecordSet userlist, string path, string filetype)
        {
	        string filename = null;
	        string fingers = null;
	        try
            {

                // Retrieve the list of user records from the database. A status list is also returned,
                // for each user identifier alerting if an error occurred during the retrieve.
                StatusSet status = scanner.DatabaseProxy5G.RetrieveUsers(userlist);

                // Check any of the erroneous identifiers.
                StatusSetIterator statusIterator = status.Iterator();
                // As in FindUser, every status in the set is logged with the "Error Status" text,
                // before the global status is checked.
                while (statusIterator.HasNext())
                {
                    Status st = statusIterator.Next();
                    Log.add_log(string.Format( "Error Status id ({0}) value ({1})", st.GetIdentifier(), st.GetValue()));
                }

                // Check the global status in case something more global failed.
                filename = null;
                if (status.GetGlobalStatus() == StatusValue.ST_OK)
                {
                    fingers = null;
		            
                    // Reads from userlist itself, so it relies on RetrieveUsers having filled
                    // those records in place.
                    RecordSetIterator recordIterator = userlist.Iterator();
                    while (recordIterator.HasNext())
                    {

                        Record record = recordIterator.Next();
                        for (uint j = 0; j < record.GetBioDataListSize(); ++j)
                        {
                            BasicFP anEnrollTemplate = new BasicFP();
                            BioData bioData = record.GetBioData(j);
                            if (!ReferenceEquals(bioData, null))
                            {
                                try
                                {
                                    // A role field that is missing or cannot be converted falls
                                    // back to NoAdminRights instead of skipping the template.
                                    anEnrollTemplate.UserRole = ConvertUserRights(record.GetUserDataField("user_role"));
                                }
                                catch (Exception)
                                {
                                    anEnrollTemplate.UserRole = UserRights.NoAdminRights;
                                }


                                int fingerIndex = bioData.GetIdentifier();
                                anEnrollTemplate.FingerIndex = bioData.GetIdentifier();

                                anEnrollTemplate.TemplateBuffer = bioData.GetData().ToArray();



                                anEnrollTemplate.TemplateFormat = (int) bioData.GetFormat();

                                // The whole BasicFP, including role, finger index, buffer and
                                // format, is serialized, so GetBioData-style readers can rebuild
                                // the template from the file.
                                byte[] templateData = HelperFunc.SerializeToBinary(anEnrollTemplate);


                                
                                if (!ReferenceEquals(templateData, null))
                                {
                                    filename = path + record.GetRecordId() + "_" + fingerIndex+ filetype;


                                    templateData.SaveTemplateToDisk(filename);

                                    // Indices are prepended, so fingers 1 then 6 give "1," and
                                    // then "6,1,"; the string is reset after each user is logged.
                                    fingers = fingerIndex.ToString() + "," + fingers;
                                }
                                else
                                {
                                    Log.add_log("Error saving template for user " + record.GetRecordId());
                                }
                            }
                            else
                            {
                                Log.add_log("Error retrieving templates.");
                            }

                        }
                        Log.add_log(string.Format("Id:{0} Index: {1} {2}", record.GetRecordId(), fingers, status.GetGlobalStatus().ToString()));
                        fingers = "";
                    }

                }
                else
                {

                    StatusSetIterator stIterator = status.Iterator();
                    while (stIterator.HasNext())
                    {
                        Status st = stIterator.Next();
                        Log.add_log(string.Format("Error retrieving template for user id: {0} code:value {1}" , st.GetIdentifier(), st.GetValue()));

                    }


                    Log.add_log("Operation result " + status.GetGlobalStatus().ToString());
                }


            }
            catch (Exception ex)
            {
                Log.add_log("Error: " + ex.ToString());
            }

        }

        /// <summary>
        /// Each byte overwrites roleCSV, so only the last byte's decimal value remains: bytes
        /// 0,0,0,2 give "2", and an empty vector gives an empty string.
        /// </summary>
        private UserRights ConvertUserRights(ByteVector role)
        {
            string roleCSV = string.Empty;
            foreach (byte b in role)
            {
                roleCSV = System.Convert.ToString(b);
            }

            return roleCSV.GetUserRights();

        }



        /// <summary>
        /// Reads all registry keys on every call and converts the named one to int; -1 is returned
        /// on any exception, including a value that is not numeric.
        /// </summary>
        public int GetReaderConfig(string config)
        {
            try
            {
                ParameterSet parameterSet = new ParameterSet();
                scanner.ConfigProxy5G.RetrieveAllRegistryKeys(parameterSet);

                return Convert.ToInt32(parameterSet.GetParameter(config));
            }
            catch (Exception ex)
            {
                Log.add_log("Exception occured: " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Sends one key/value pair; 1 means the global status was OK and -1 means any other
        /// status. Exceptions are not caught and reach the caller.
        /// </summary>
        public int SetReaderConfig(string key, string value)
        {
            //Update the generic options in system
            ParameterSet parameterSet = new ParameterSet();
            Parameter aParameter = new Parameter(key, value);
            parameterSet.Add(aParameter);
            StatusSet status = scanner.ConfigProxy5G.SendParameterSet(parameterSet);
            if (status.GetGlobalStatus() == StatusValue.ST_OK)
            {
                return 1;
            }
            return -1;
        }

        public int SetReaderTimeDate(DateTime dateTime)
        {
            try
            {
                // Reading the current clock is only for the log; a failure here is logged and does
                // not stop the update below.
                DateTimeSettings clkSettings = scanner.ConfigProxy5G.RetrieveLocalDateTimeSettings();

                Log.add_log("Clocks current timestamp:" + clkSettings.GetDateTime()); 
            }
            catch (Exception ex)
            {
                Log.add_log(ex.ToString());
            }

            DateTimeSettings aSetting = new DateTimeSettings();
            // 20160104T161400 - YYYYMMDDThhmmss
            string newDateTime = dateTime.ToString("yyyyMMddTHHmmss");
            aSetting.SetDateTime(newDateTime);
            // Always returns 1 after this call; any failure from the update is thrown rather than
            // turned into -1.
            scanner.ConfigProxy5G.UpdateLocalDateTimeSettings(aSetting);
            
            return 1;

        }

        /// <summary>
        /// Needs a live connection, since it uses the terminal stored by EstablishConnection.
        /// </summary>
        public void SetDevicePin(string pin)
        {

            KeyManagementSystem kms = scanner.Terminal5GComms.CreateKeyManagementSystem();
            // Order matters: slot 0 is reset first, and the change then passes a fixed old
            // password, so it depends on the reset leaving that value in place.
            kms.ResetPassword(0);
            kms.ChangePassword(0, "12345", pin);
        }
    }
}
