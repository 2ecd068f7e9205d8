/*
 * Keeps a fingerprint reader in step with per-reader template folders on disk (export, new,
 * failed, disabled, reader) and with employee names from a server. Nearly every device call goes
 * through the `command` field, which `OpenConnection` or `SetCommand` must set before use,
 * together with the inherited `currentReader`. `StoreExportTemplateToReader` reads the export
 * folder. For each new user with at least two finger files it loads the fingerprints, adds
 * employee names and builds device records. `SaveUserListToReader` then sends them, whole or in
 * batches, and rolls back on failure. When the scanner model is "Mock", the proxy check always
 * passes and adding users becomes a file copy from the export folder to the reader folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dradavo.Desktop.FingerScanner;
using dradavo.Desktop.FingerScanner.BLL.Extension.Methods;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using Morpho.MorphoAccess.Maci;
using dradavo.Desktop.FingerScanner.PPService;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using Writelog = dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.Configuration;
using Paths = dradavo.Desktop.FingerScanner.Configuration.Paths;

public class Scanner5G : dradavo.Desktop.FingerScanner.BLL.Abstract.Scanner
{

    /// <summary>
    /// Null until `Connect` or `SetCommand` finds a live connection; `ClearCommand` resets it, and
    /// `OpenConnection` uses null as the signal to reconnect.
    /// </summary>
    private MA5GCommand command;

    /// <summary>
    /// Set the time log behaviour for 5G
    /// </summary>
    public Scanner5G()
    {
        this.SetTimeLogBehaviour(new TimeLogBehaviour5G());
    }

    /// <summary>
    /// Open connection to the scanner
    /// </summary>
    public override void OpenConnection()
    {
        // A command that is already held is reused without checking `IsConnectionLive` again.
        if (this.command == null)
        {
            this.Connect();
        }
    }

    /// <summary>
    /// Clear command
    /// </summary>
    public override void ClearCommand()
    {
        this.command = null;
    }

    /// <summary>
    /// Connect to the scanner
    /// </summary>
    private void Connect()
    {
        this.command = new MA5GCommand(this.currentReader);
        this.command.EstablishConnection();

        // When the reader is not live after `EstablishConnection`, the command is dropped so the
        // next `OpenConnection` tries again.
        if (!this.currentReader.IsConnectionLive)
        {
            this.command = null;
        }
    }

    /// <summary>
    /// Unlike `Connect`, this does not call `EstablishConnection`; it only keeps the command if the
    /// given scanner already reports a live connection.
    /// </summary>
    public void SetCommand(ScannerObject scanner)
    {
        this.currentReader = scanner;
        this.command = new MA5GCommand(this.currentReader);

        if (!this.currentReader.IsConnectionLive)
        {
            this.command = null;
        }
    }
    /// <summary>
    /// Get all template indexes from reader
    /// </summary>
    /// <returns>List of template id</returns>
    public override List<Template> GetTemplateIdListFromReader()
    {
        this.OpenConnection();
        return this.command.GetTemplateIdList();
    }

    /// <summary>
    /// Return the error from error code
    /// </summary>
    /// <param name="errorCode"></param>
    /// <returns></returns>
    public override string GetErrorMessage(int errorCode)
    {
        // No message is mapped, so callers get null for any code.
        return null;
    }

    /// <summary>
    /// Remove the template from the reader
    /// </summary>
    /// <param name="templateToRemoveList">List of templates need to be removed</param>
    /// <param name="readerList">List of templates from reader</param>
    /// <param name="clearAllReaderTemp">Clear all templates except the excluded ones</param>
    public override void RemoveReaderTemplate(List<Template> templateToRemoveList, List<Template> readerList, bool clearAllReaderTemp)
    {
        // The excluded users' full records are read back from the device before `ClearReader`
        // wipes it and are then stored again. Reversing that order would leave nothing to restore.
        // `templateToRemoveList` is not used in this branch, and `readerList` is emptied to match
        // the device.
        if (clearAllReaderTemp)
        {
            RecordSet excludedList = new RecordSet();
            TemplateExclusion.GetList();
            Writelog.Log.add_log("Retrieve excluded");
            foreach (UInt32 templateID in TemplateExclusion.List)
            {
                excludedList.Add(new Record(templateID.ToString()));
            }
            // Uses `command` directly, so a connection must already be open.
            RecordSet excludedRecords = command.GetUsersFromReader(excludedList);

            Writelog.Log.add_log("Clear All");
            command.ClearReader();
            readerList.Clear();
            Writelog.Log.add_log("Clear reader...OK");
            Writelog.Log.add_log("Store exclusion list to reader");
            SaveUserListToReader(excludedRecords);
        }
        else
        {
            // One entry per user is kept because removal goes by id. For example, entries 7_0, 7_1
            // and 9_0 become ids 7 and 9.
            templateToRemoveList = templateToRemoveList.GroupBy(tem => tem.TemplateId).Select(tem => tem.First()).ToList();
            StringVector templateIndexListString = new StringVector();
            Writelog.Log.add_log(string.Format("Remove {0} templates", templateToRemoveList.Count));
            // The count is logged first; an empty list returns without any device call.
            if (templateToRemoveList.Count == 0)
            {
                return;
            }

            foreach (Template templateIndex in templateToRemoveList)
            {
                templateIndexListString.Add(templateIndex.TemplateId.ToString());
                Writelog.Log.add_log(string.Format("{0}", templateIndex.TemplateId.ToString()));
            }

            int status = this.command.RemoveTemplateFromReader(templateIndexListString);

            // Only status 1 counts as success. Then every `readerList` entry whose `TemplateId`
            // matches is removed, so all fingers of that user go. On any other status `readerList`
            // is left unchanged.
            if (status == 1)
            {
                if (templateToRemoveList != null)
                {
                    Array.ForEach(templateToRemoveList.ToArray(), templateToDelete => readerList.RemoveAll(readerTemplate => readerTemplate.TemplateId == templateToDelete.TemplateId));
                }
            }
            else
            {
                Writelog.Log.add_log(string.Format("Error: remove template from {0}", this.currentReader.ScannerIDString));
            }
        }
    }

    /// <summary>
    /// Get all templates by its id
    /// </summary>
    /// <param name="templateid">template id of a user</param>
    /// <returns>List of user ids</returns>
    public override List<UserTemplate> GetTemplateIndexesById(UInt32 templateid)
    {
        this.OpenConnection();
        return this.command.GetTemplateIndexesById(templateid);
    }

    /// <summary>
    /// Get template count
    /// </summary>
    /// <returns></returns>
    public override int GetReaderTemplateCount()
    {
        // Calls `command` without `OpenConnection`, so it relies on an earlier connect.
        int result = this.command.TotalUsers();
        return result;
    }

    public override string GetBiodataFormat()
    {
        // This extension is used to build file names and folder lookups in `Getfp`, `AddUsers`,
        // `CheckTemplateExportNewFolder` and the `MoveTemplate` calls.
        return ".pklite";
    }

    public override BioType GetBiodataType()
    {
        return BioType.MaSigmaFPTemplate;
    }

    /// <summary>
    /// Store export template to reader
    /// </summary>
    /// <param name="data">structure containing templatelists</param>
    public override void StoreExportTemplateToReader(StoreTemplateLists data)
    {
        // Deduplicated per user; the full per-finger set is gathered again from the original
        // `ExportFolderList` inside the loop.
        List<Template> exportFolderList = data.ExportFolderList.GroupBy(tem => tem.TemplateId).Select(tem => tem.First()).ToList();
        Writelog.Log.add_log("Building user list for total=" + exportFolderList.Count.ToString());
        RecordSet recordSet = new RecordSet();
        List<Template> templatesToUpdate = new List<Template>();
        int count = 0;
        foreach (Template exporttemplate in exportFolderList)
        {
            //if reader list does not contain a biodata from export folder
            //if the template is not in the reader list for existing templates, create a new template
            if (!data.ReaderTemplateList.Exists(exportedFolderTemplate => exportedFolderTemplate.TemplateId == exporttemplate.TemplateId))
            {
                List<Template> userTemplateList = data.ExportFolderList.FindAll(eachTemplate => eachTemplate.TemplateId == exporttemplate.TemplateId);

                // The list always holds at least `exporttemplate` itself, so this means exactly
                // one finger file. For example, if only 15_1.pklite exists, it is logged and moved
                // to the failed folder.
                if (userTemplateList.Count <= 1)
                {
                    //Single finger print in fingerscan folder
                    Writelog.Log.add_log("Finger print missing");
                    foreach (Template fingerTemplate in userTemplateList)
                    {
                        Writelog.Log.add_log(string.Format("available template {0}_{1}.", fingerTemplate.TemplateId, fingerTemplate.FingerIndex));
                    }
                    MoveTemplate movetemplate = new MoveTemplate();
                    movetemplate.ExportToFailed(userTemplateList, this.currentReader.ScannerIDString, this.GetBiodataFormat());
                    continue;
                }

                //need 2 template indexes to insert into the reader
                EmployeeRecord empRecord = null;
                try
                {
                    // With server templates supplied, names come from the matching entry and no
                    // server call is made. If no entry matches, `empRecord` stays null and the
                    // user is skipped at the check below.
                    if (data.IsServerTemplateCBD && data.ServerTemplates != null && data.ServerTemplates.Count > 0)
                    {
                        var templateMatchCBD = data.ServerTemplates.Find(c => c.TemplateId == exporttemplate.TemplateId);
                        if (templateMatchCBD != null)
                        {
                            empRecord = new EmployeeRecord
                            {
                                FirstName = templateMatchCBD.FirstName,
                                LastName = templateMatchCBD.LastName
                            };
                        }
                    }
                    else
                    {
                        empRecord = data.PPCommand.GetEmpRecordFromServer(exporttemplate.TemplateId.ToString());
                    }
                }
                catch (Exception)
                {
                    SyncStatus.Update("ServiceNotFoundException");
                    throw new Exception("GetEmpRecordFromServer");
                }


                BasicFPList tempBasicFPList = null;
                // The user is only logged; their files are not moved here and stay in the export
                // folder.
                if (empRecord == null)
                {
                    Writelog.Log.add_log(string.Format("Employee {0} record not found in wms.", exporttemplate.TemplateId));
                }
                else
                {
                    Writelog.Log.add_log(string.Format("{0}", exporttemplate.TemplateId), false);
                    // `BuildUserRecordList` appends to the shared `recordSet`. `templatesToUpdate`
                    // remembers the files so that a failed save can roll them back.
                    tempBasicFPList = this.Getfp(userTemplateList);
                    command.BuildUserRecordList(tempBasicFPList, empRecord, exporttemplate.TemplateId.ToString(), recordSet);
                    templatesToUpdate.AddRange(userTemplateList);
                    PerformPushPull.IsReaderTemplateNeedUpdateWms = true;
                    ++count;
                    Extensions.UpdateUI(count, false);
                }


            }
        }
        // The `true` flag marks the final progress update after the per-user updates sent with
        // `false`.
        Extensions.UpdateUI(count, true);


        // Everything is sent in one call. On failure the built users' files move to the disabled
        // folder and are removed from the device and from `ReaderTemplateList`. If nothing was
        // built, the save reports false, but both lists are empty and `RemoveReaderTemplate`
        // returns at its empty check.
        bool result = this.SaveUserListToReader(recordSet);
        if (!result)
        {
            MoveTemplate movetemplate = new MoveTemplate();
            movetemplate.ExportToDisabled(templatesToUpdate, this.currentReader.ScannerIDString, this.GetBiodataFormat());
            this.RemoveReaderTemplate(templatesToUpdate, data.ReaderTemplateList, false);
        }

        Writelog.Log.add_log(string.Format("{0} in export folder", data.ExportFolderList.Count));
    }

    /// <summary>
    /// Returns true only when the proxy is valid, the list is non-empty, and the add calls report
    /// `OK` or `FP_ALREADY_EXISTS`. An empty list returns false.
    /// </summary>
    public bool SaveUserListToReader(RecordSet userList)
    {
        StatusSet set = new StatusSet();
        bool success = false;

        bool isMa5GProxyValid = IsProxyValid();

        try
        {
            Writelog.Log.add_log("Saving users to reader");

            if (isMa5GProxyValid)
            {
                if (userList.Count() > 0)
                {
                    // A batch size of 0 sends all records in one `AddUsers` call.
                    if (AppConfig.AddUsersSigmaBatch == 0)
                    {
                        set = this.AddUsers(userList);
                        if (set.GetGlobalStatus() == StatusValue.OK || set.GetGlobalStatus() == StatusValue.FP_ALREADY_EXISTS)
                        {
                            success = true;
                        }
                    }
                    else
                    {
                        // `total` counts records in the open batch, and `batch` sums records
                        // already saved. For example, 250 records with a size of 100 give two full
                        // calls (`batch` = 200), then a final call of 50 (`batch` = 250). With
                        // exactly 200 records, `total` ends at 0 and no final call is made.
                        int total = 0;
                        int batch = 0;

                        RecordSetIterator iterator = userList.Iterator();
                        RecordSet tempList = new RecordSet();
                        while (iterator.HasNext())
                        {
                            tempList.Add(iterator.Next());
                            total++;
                            if (total == AppConfig.AddUsersSigmaBatch)
                            {
                                set = this.AddUsers(tempList);
                                if (set.GetGlobalStatus() == StatusValue.OK || set.GetGlobalStatus() == StatusValue.FP_ALREADY_EXISTS)
                                {
                                    success = true;
                                    tempList.Clear();
                                    batch += total;
                                    Writelog.Log.add_log(string.Format("{0} saved", batch));
                                    total = 0;
                                }
                                else
                                {
                                    // After the break, `total` still equals the batch size, so the
                                    // tail check below is false and the method returns false.
                                    // Batches saved before this one stay on the device.
                                    Writelog.Log.add_log(string.Format("Error occured: Total records {0} saved to device. Database proxy valid {1} - {2} - ", total, isMa5GProxyValid, set.GetGlobalStatus().ToString()));
                                    success = false;
                                    break;
                                }
                            }
                        }
                        // Sends the leftover partial batch; its result alone decides `success`.
                        if (total < AppConfig.AddUsersSigmaBatch && total > 0)
                        {
                            set = this.AddUsers(tempList);
                            if (set.GetGlobalStatus() == StatusValue.OK || set.GetGlobalStatus() == StatusValue.FP_ALREADY_EXISTS)
                            {
                                success = true;
                            }
                            else
                            {
                                success = false;
                            }
                            batch += total;
                            Writelog.Log.add_log(string.Format("Total records {0} saved to device", batch));
                        }
                    }
                }
            }

            this.command.getStatusValues(set);
        }
        catch (Exception ex)
        {
            SyncStatus.Update("DeviceConnectionFailedException");
            Writelog.Log.add_log(string.Format("Error - {0}", ex.ToString()));
        }
        finally
        {
            // For a mock scanner the logged count is the list size; otherwise the device is
            // queried through `GetReaderTemplateCount`.
            Writelog.Log.add_log(string.Format("Total records {0} saved to device. Database proxy valid {1} - {2}", IsMockScanner() ? userList.Count().ToString() : this.GetReaderTemplateCount().ToString(), isMa5GProxyValid, set.GetGlobalStatus().ToString()));
        }

        return success;
    }

    private bool IsProxyValid()
    {
        // Mock scanners have no database proxy, so they always pass.
        if (IsMockScanner())
        {
            return true;
        }
        else
        {
            return currentReader.DatabaseProxy5G.IsValid();
        }
    }

    private bool IsMockScanner()
    {
        // The match is an exact, case-sensitive comparison with "Mock".
        if (currentReader.ScannerModel == "Mock")
        {
            return true;
        }
        return false;
    }

    private StatusSet AddUsers(RecordSet list)
    {
        // Real scanners add records through the database proxy. The mock path copies each record's
        // finger files from the export folder to the reader folder, overwriting existing files.
        if (!IsMockScanner())
        {
            return currentReader.DatabaseProxy5G.AddUsers(list);
        }
        else
        {
            List<Template> exportList = FolderTemplate.GetFolderTemplateList(Paths.Export(this.currentReader.ScannerIDString), GetBiodataFormat(), GetBiodataType());
            RecordSetIterator iterator = list.Iterator();
            while (iterator.HasNext())
            {
                Record record = iterator.Next();
                // Record ids must parse as `UInt32`; otherwise `Convert` throws and the caller's
                // catch handles it.
                uint templateId = Convert.ToUInt32(record.GetRecordId());
                List<Template> exportFolderList = exportList.FindAll(eachTemplate => eachTemplate.TemplateId == templateId);
                foreach (Template fingerTemplate in exportFolderList)
                {
                    var fileName = string.Format("{0}_{1}{2}", fingerTemplate.TemplateId, fingerTemplate.FingerIndex, this.GetBiodataFormat());
                    string pathFrom = Paths.Export(this.currentReader.ScannerIDString) + fileName;
                    string pathTo = Paths.Reader(this.currentReader.ScannerIDString) + fileName;
                    File.Copy(pathFrom, pathTo, true);
                }
            }

            // Callers judge success by this fresh set's global status.
            return new StatusSet();
        }

    }

    #region MISC

    /// <summary>
    /// Each finger file is looked up first in the export folder, then in the failed folder. The
    /// first exception stops loading and returns what was read so far. For example, if the second
    /// of three files fails, the list holds one entry and callers must check the count.
    /// </summary>
    public BasicFPList Getfp(List<Template> templateIndexList)
    {
        BasicFPList basicFPList = new BasicFPList();
        try
        {
            foreach (Template fingerTemplate in templateIndexList)
            {
                string path = string.Format("{0}\\{1}_{2}{3}", Paths.Export(this.currentReader.ScannerIDString), fingerTemplate.TemplateId, fingerTemplate.FingerIndex, this.GetBiodataFormat());
                if (!File.Exists(path))
                {
                    path = string.Format("{0}\\{1}_{2}{3}", Paths.Failed(this.currentReader.ScannerIDString), fingerTemplate.TemplateId, fingerTemplate.FingerIndex, this.GetBiodataFormat());
                }
                var fileBytes = path.ConvertFromTem();
                BasicFP fpData = HelperFunc.DeserializeFromBinary<BasicFP>(fileBytes);
                basicFPList.FpList.Add(fpData);
            }
        }
        catch (Exception e)
        {
            // This runs only after an iteration threw, so the list has at least one element here.
            Writelog.Log.add_log(string.Format("[{0}] {1}", templateIndexList[0].TemplateId, e.Message));
        }
        return basicFPList;
    }

    /// <summary>
    /// Nothing is released here; the command is dropped only through `ClearCommand`.
    /// </summary>
    public override void CloseConnection()
    {

    }

    public override Dictionary<int, string> GetAccessLevels()
    {
        return SigmaAccessLevels.Get();
    }

    /// <summary>
    /// The steps are: load the user's export-folder templates, fetch the employee from the server,
    /// read the fingerprints, set the role, rebuild the record and save it. Each failing step logs
    /// and returns false. Only after a successful save are the templates moved to the disabled
    /// folder.
    /// </summary>
    public override bool UpdateTemplateAccessLevel(UserTemplate selectedTemplate, List<Template> userTemplateList, int newRights)
    {
        List<Template> templateList = FolderTemplate.GetFolderTemplateList(Paths.Export(this.currentReader.ScannerIDString), this.GetBiodataFormat(), this.GetBiodataType(), selectedTemplate);

        if (templateList.Count == 0)
        {
            Writelog.Log.add_log(string.Format("Cannot find finger print templates indexes for {0}.", selectedTemplate.TemplateId));
            return false;
        }

        PPCommands masigmaPpCommand = new PPCommands();

        EmployeeRecord empRecord = masigmaPpCommand.GetEmpRecordFromServer(selectedTemplate.TemplateId.ToString());

        if (empRecord == null)
        {
            Writelog.Log.add_log(string.Format("Employee {0} record not found in wms.", selectedTemplate.TemplateId));
            return false;
        }

        Writelog.Log.add_log(string.Format("Employee {0} {1} record retrieved.", empRecord.FirstName, empRecord.LastName));
        Writelog.Log.add_log(string.Format("Updating user {0}", selectedTemplate.TemplateId));

        BasicFPList tempBasicFPList = Getfp(templateList);

        // Both indexes 0 and 1 get the new role below, so fewer than two loaded fingerprints
        // cannot be saved.
        if (tempBasicFPList.FpList.Count < 2)
        {
            Writelog.Log.add_log(string.Format("Error de-serialize template {0} ", selectedTemplate.TemplateId));
            return false;
        }


        //Set the new rights for the user record
        tempBasicFPList.FpList[0].UserRole = (UserRights)newRights;
        tempBasicFPList.FpList[1].UserRole = (UserRights)newRights;



        RecordSet recordSet = new RecordSet();

        command.BuildUserRecordList(tempBasicFPList, empRecord, selectedTemplate.TemplateId.ToString(), recordSet);


        bool result = this.SaveUserListToReader(recordSet);
        if (!result)
        {
            return false;
        }

        MoveTemplate movetemplate = new MoveTemplate();
        movetemplate.ExportToDisabled(templateList, this.currentReader.ScannerIDString, this.GetBiodataFormat());

        return true;
    }

    public override int SetDefaultConfigurations(string key, string value)
    {
        // The device result is passed through; `SetDevicePassword` treats 1 as success.
        return this.command.SetReaderConfig(key, value);
    }

    public override int SetTimeDate(DateTime datetime)
    {
        return this.command.SetReaderTimeDate(datetime);
    }

    /// <summary>
    /// For each reader template, the new and export folders are searched for "&lt;id&gt;_*.pklite"
    /// (for example "42_*.pklite"). An id with no file in either folder is queued, and the command
    /// writes those templates from the device into the new folder. The queued count is returned
    /// even if that extraction throws.
    /// </summary>
    public override int CheckTemplateExportNewFolder(List<Template> readerList)
    {
        int count = 0;
        List<Template> failedList = new List<Template>();
        RecordSet exportNewList = new RecordSet();
        string fromDirectory = Paths.New(currentReader.ScannerIDString);
        string fromExport = Paths.Export(currentReader.ScannerIDString);
        foreach(Template template in readerList)
        {
            string templatePattern= String.Format("{0}_*{1}", template.TemplateId, this.GetBiodataFormat());
            string[] filesNew = Directory.GetFiles(fromDirectory, templatePattern);
            string[] filesExport = Directory.GetFiles(fromExport, templatePattern);
            // Both searches must be empty; a file in either folder means the template is already
            // on disk.
            if(filesNew.Count() == 0 && filesExport.Count() == 0)
            {
                exportNewList.Add(new Record(template.TemplateId.ToString()));
                count++;
            }
        }      
        try
        {
            if(exportNewList.Count() > 0)
                command.SaveTemplateFromReaderToNew(exportNewList, fromDirectory, this.GetBiodataFormat());
        }
        catch (Exception)
        {
            Writelog.Log.add_log(string.Format("Error extracting templates from reader {0}", currentReader.ScannerIDString));
        }
        return count;
    }

    public override List<Template> CompareList(List<Template> exportList, List<Template> readerList, BioType templateType)
    {
        var resultList = new List<Template>();
        foreach (Template exportFolderTemplate in exportList)
        {
            // A reader entry counts as a match only if both the id and the given `BioType` agree.
            // Each missing export template is copied with just its type, id and finger index.
            if (!readerList.Exists(record => record.TemplateId == exportFolderTemplate.TemplateId && record.BioDataType == templateType))
            {
                resultList.Add(new Template
                {
                    BioDataType = exportFolderTemplate.BioDataType,
                    TemplateId = exportFolderTemplate.TemplateId,
                    FingerIndex = exportFolderTemplate.FingerIndex
                });
            }
        }
        return resultList;
    }

    public override void SetTimeAttendence()
    {
        // Time-and-attendance mode comes from the reader's `TaModeInt`, and the mandatory flag is
        // fixed at "1".
        SetDefaultConfigurations(AppconfigKeys.TnA, this.currentReader.TaModeInt.ToString());
        SetDefaultConfigurations(AppconfigKeys.TnAMandatory, "1");
    }

    public override void SetDevicePassword()
    {
        try
        {
            // The PIN is set whether or not this call returns 1. Exceptions from either call are
            // logged and not rethrown.
            if (SetDefaultConfigurations("misc.LCD_login_option", "3") == 1)
            {
                Writelog.Log.add_log("Lcd login option set default to 2 (ID + Biometric)");
            }
            command.SetDevicePin(currentReader.AdminPin);
        }
        catch (Exception e)
        {
            Writelog.Log.add_log_basic("Error occured:", e);
        }
    }
    public override void UpdateReaderList(List<Template> readerList, Template serverTemplate)
    {
        // Every entry with the server template's id is removed, covering all fingers of that user.
        readerList.RemoveAll(readerTemplate => readerTemplate.TemplateId == serverTemplate.TemplateId);
    }
}

#endregion
