/*
 * Drives a 4G fingerprint reader through one Morpho4GCommand and keeps template files in the
 * per-reader export, new and disabled folders in step with the device. Methods that read or write
 * templates on the device call OpenConnection first. OpenConnection builds the command lazily from
 * currentReader and reopens it when the reader's Terminal4GComms handle is IntPtr.Zero.
 * ClearCommand drops the command so the next call rebuilds it. Storing from the export folder
 * pushes each template the reader lacks and collects the ones rejected with result -28.
 * StoreMismatchTemplateToReader then deletes the reader's entries with those ids, moves the extra
 * fingers' files to the disabled folder and pushes again, and each push attempt sets
 * PerformPushPull.IsReaderTemplateNeedUpdateWms.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using Morpho.MorphoAccess.Maci;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using dradavo.Desktop.FingerScanner.BLL.Extension.Methods;
using dradavo.Desktop.FingerScanner.PPService;
using Template = dradavo.Desktop.FingerScanner.PPService.Template;
using System.ServiceModel;
namespace dradavo.Desktop.FingerScanner
{
    public class Scanner4G : BLL.Abstract.Scanner
    {
        /// <summary>
        /// Single device command shared by all methods; null until the first OpenConnection and
        /// again after ClearCommand, when the next OpenConnection builds a new one.
        /// </summary>
        private Morpho4GCommand command;

        /// <summary>
        /// Plugs the 4G time-log behaviour into the base Scanner at construction, before any
        /// connection exists.
        /// </summary>
        public Scanner4G()
        {
            this.SetTimeLogBehaviour(new TimeLogBehaviour4G());
        }

        /// <summary>
        /// currentReader must be assigned first, because the command is built from it and its
        /// Terminal4GComms handle decides whether to reopen. Once the command exists, repeated
        /// calls reuse a live link and reopen only when that handle is IntPtr.Zero.
        /// </summary>
        public override void OpenConnection()
        {
            if (command == null)
            {
                command = new Morpho4GCommand(this.currentReader);
                command.OpenConnection();
            }
            else  if (this.currentReader.Terminal4GComms == IntPtr.Zero)
            {
                command.OpenConnection();
            }
        }

        /// <summary>
        /// Get the all the templates with id only
        /// </summary>
        /// <returns></returns>
        public override List<Template> GetTemplateIdListFromReader()
        {
            OpenConnection();
            return command.GetTemplatesIdList();
        }

        /// <summary>
        /// Turns a negative device result code into text; the remove and push paths use it to log
        /// failures.
        /// </summary>
        public override string GetErrorMessage(int errorCode)
        {
            OpenConnection();
            return command.GetErrorMessage(errorCode);
        }

        /// <summary>
        /// Two modes. With clearAllReaderTemp, it wipes the whole reader but first saves, then
        /// restores, the templates whose ids are in TemplateExclusion.List. Otherwise it deletes
        /// each listed template one at a time and removes the same id and finger pair from
        /// readerList.
        /// </summary>
        public override void RemoveReaderTemplate(List<Template> templateToRemoveList, List<Template> readerList, bool clearAllReaderTemp)
        {
            OpenConnection();

            if (clearAllReaderTemp)
            {
                // Raw template bytes read off the device before the wipe, so they can be pushed
                // back afterwards.
                List<byte[]> excluded = new List<byte[]>();

                //keep the templates to be excluded.
                    BLL.PushPull.Template.TemplateExclusion.GetList();

                Log.add_log("Retrieve excluded");
                // Each excluded id is fetched at finger index 0 only. Any exception from the
                // retrieve is logged as a missing template and skipped, so only templates that
                // were read are restored.
                foreach (uint id in TemplateExclusion.List)
                    {
                        try
                        {
                            byte[] templatedata = RetrieveTemplateFromReader(id, 0);
                            excluded.Add(templatedata);
                        }
                        catch (Exception)
                        {
                            Log.add_log("template not found id=" + id.ToString());
                        }

                    }
               
                
                Log.add_log("Clear All");
                // Wipes every template on the device. readerList is cleared to match, and the
                // excluded templates restored below are not added back to it.
                command.ClearReader();
                readerList.Clear();

                Log.add_log("Clear reader...OK");

                Log.add_log("Store exclusion list to reader");

                foreach (var templateData in excluded)
                {
                    // Restores each saved excluded template in the order it was read.
                    command.PushTemplateToReader(templateData);
                 
                }

            }
            else
            {
                // A null list means there is nothing to delete.
                if (templateToRemoveList != null)
                {
                    // Iterates a copy made by ToArray, so readerList.RemoveAll inside the loop
                    // does not break it even when the caller passes the same list as both
                    // arguments, as UpdateTemplateAccessLevel does.
                    Array.ForEach(templateToRemoveList.ToArray(), templateToDelete =>
                    {
                        uint[] ids = new uint[] { templateToDelete.TemplateId };
                        int[] indexs = new int[] { templateToDelete.FingerIndex };
                        // One-element id and finger-index arrays with count 1, so a failure
                        // affects only this entry; a negative result means the device refused the
                        // delete.
                        int result = command.RemoveTemplateFromReader(ids, indexs, 1);

                        if (result < 0)
                        {
                            string errorMessage = GetErrorMessage(result);
                            Log.add_log(string.Format("Error: {0} removing {1}_{2}", errorMessage, templateToDelete.TemplateId, templateToDelete.FingerIndex));
                            // return leaves only this lambda, so the loop goes on with the next
                            // template and the failed one stays in readerList.
                            return;
                        }

                        //remove the item from the reader list
                        readerList.RemoveAll(readerTemplate => readerTemplate.TemplateId == templateToDelete.TemplateId && readerTemplate.FingerIndex == templateToDelete.FingerIndex);

                        Log.add_log(string.Format("{0}_{1} removed", templateToDelete.TemplateId, templateToDelete.FingerIndex));
                    });
                }
            }
        }

        public override List<UserTemplate> GetTemplateIndexesById(uint templateid)
        {
            OpenConnection();
            return command.GetTemplatesById(templateid);
        }

        public override int GetReaderTemplateCount()
        {
            OpenConnection();
            return command.GetTotalReaderTemplate();
        }

        /// <summary>
        /// Reads one template's raw bytes by id and finger index.
        /// </summary>
        private byte[] RetrieveTemplateFromReader(uint id, int index)
        {
            OpenConnection();
            return command.RetrieveTemplateFromReader(id, index);
        }

        /// <summary>
        /// Extension used in every template file name, built as id_fingerIndex plus this extension,
        /// e.g. id 1024 and finger 2 give 1024_2.tem.
        /// </summary>
        public override string GetBiodataFormat()
        {
            return ".tem";
        }

        public override BioType GetBiodataType()
        {
            return BioType.FingerPrintTemplate;
        }

        /// <summary>
        /// Pushes the export-folder templates whose id and finger pair is not in the reader list.
        /// Templates already on the reader are skipped, a null file read is logged and skipped, and
        /// templates rejected with -28 are kept for a second pass.
        /// </summary>
        public override void StoreExportTemplateToReader(StoreTemplateLists data)
        {
            List<Template> mismatchedList = new List<Template>();

            Log.add_log("Store templates on the reader from export folder.");
            // Counts only successful pushes, e.g. 10 export files with 7 already on the reader and
            // 1 failing give a count of 2.
            int templateCount = 0;

            //store all the templates from the export folder to the reader.
            OpenConnection();
            foreach (Template exporttemplate in data.ExportFolderList)
            {
                bool exist = data.ReaderTemplateList.Exists(exportedFolderTemplate => exportedFolderTemplate.TemplateId == exporttemplate.TemplateId && exportedFolderTemplate.FingerIndex == exporttemplate.FingerIndex);

                if (!exist)
                {
                    string path = string.Format("{0}\\{1}_{2}{3}", Paths.Export(this.currentReader.ScannerIDString), exporttemplate.TemplateId, exporttemplate.FingerIndex, GetBiodataFormat());

                    
                    // A null result is treated as a missing export file.
                    byte[] templateFromDisk = path.ConvertFromTem();
                    if (templateFromDisk == null)
                    {
                        Log.add_log(string.Format("Failed storing template {0}_{1} to the reader. Exported file path not found.", 
                            exporttemplate.TemplateId, exporttemplate.FingerIndex));

                        continue;
                    }

                    Log.add_log(string.Format("{0}_{1}", exporttemplate.TemplateId, exporttemplate.FingerIndex));
                    int iResult = command.PushTemplateToReader(templateFromDisk);
                    if (iResult < 0)
                    {
                        string errorMessage = GetErrorMessage(iResult);
                        // -28 is the only code that sends the template to the mismatch pass; any
                        // other negative result is logged and the template is left off the reader
                        // for this run.
                        if (iResult == -28)
                        {
                            Log.add_log(string.Format("Template{0}_{1} mismatched. Admin level different.", exporttemplate.TemplateId, exporttemplate.FingerIndex));
                            mismatchedList.Add(exporttemplate);
                        }
                        else
                        {
                            Log.add_log(string.Format("error: {0}", errorMessage));
                        }
                    }
                    else
                    {
                        ++templateCount;
                    }

                    //check the readers templates if its really update. 
                    PerformPushPull.IsReaderTemplateNeedUpdateWms = true;
                }
            }

            Log.add_log(string.Format("{0} templates in export folder. Store {1} templates to reader.", data.ExportFolderList.Count, templateCount));
            // Runs even when nothing mismatched; the callee returns right after logging a zero
            // count.
            StoreMismatchTemplateToReader(data.ReaderTemplateList, mismatchedList, this.command);
        }

        /// <summary>
        /// Second pass for the rejected templates. Every reader entry that shares a mismatched id,
        /// on any finger, is deleted. Export files of deleted entries whose pair is not itself
        /// mismatched go to the disabled folder. Each mismatched template is then pushed again from
        /// its export file, and one that still fails goes to the disabled folder too.
        /// </summary>
        private void StoreMismatchTemplateToReader(List<Template> readerTemplateList, List<Template> mismatchedList, Morpho4GCommand command)
        {
            OpenConnection();
            Log.add_log(string.Format("Total {0} templates mismatched.", mismatchedList.Count));
            if (mismatchedList.Count == 0) { return; }

            List<Template> conflictFromReaderList = new List<Template>();
            // Example: a mismatched 1024_1 while the reader holds 1024_1 and 1024_2 puts both
            // reader entries in the conflict list.
            mismatchedList.ForEach(mmt =>
            {
                //retrieve the conflict list from the reader
                List<Template> readerMatch = readerTemplateList.FindAll(record => record.TemplateId == mmt.TemplateId);
                if (readerMatch.Count > 0)
                {
                    conflictFromReaderList.AddRange(readerMatch);
                }
            });

            //remove the conflcit list
            Log.add_log(string.Format("Removing mismatched template total {0} from the reader.", conflictFromReaderList.Count));
            // Deletes the conflicts from the device, and each successful delete also removes that
            // entry from readerTemplateList.
            RemoveReaderTemplate(conflictFromReaderList, readerTemplateList, false);

            //Move the reader templates too disable folder. Except the matched list templates.
            conflictFromReaderList.ForEach(readerMismatch =>
            {
                //check the reader template again the list of existing mismatch list on the reader.
                if (!mismatchedList.Exists(record => record.TemplateId == readerMismatch.TemplateId && record.FingerIndex == readerMismatch.FingerIndex))
                {
                    // In the example only 1024_2.tem is moved, since 1024_1 is about to be pushed
                    // again.
                    string template = string.Format("{0}_{1}{2}", readerMismatch.TemplateId, readerMismatch.FingerIndex, GetBiodataFormat());
                    string pathFrom = Paths.Export(this.currentReader.ScannerIDString) + template;
                    string pathTo = Paths.Disabled(this.currentReader.ScannerIDString) + template;
                    pathFrom.MoveFile(pathTo, true);
                    Log.add_log(string.Format("Template {0}. Moving to disabled folder.", template));
                }
            });

            //store all the conflicted templates to the reader
            foreach (Template mmt in mismatchedList)
            {
                string path = string.Format("{0}\\{1}_{2}{3}", Paths.Export(this.currentReader.ScannerIDString), mmt.TemplateId, mmt.FingerIndex, GetBiodataFormat());

                byte[] templateFromDisk = path.ConvertFromTem();
                if (templateFromDisk == null)
                {
                    Log.add_log(string.Format("Failed storing template {0}_{1} to the reader. Exported file path not found.",
                        mmt.TemplateId, mmt.FingerIndex));

                    continue;
                }

                Log.add_log(string.Format("Storing mismatched template {0}_{1} to the reader.", mmt.TemplateId, mmt.FingerIndex));
                // The conflicting entries are gone now, so the same file is pushed once more; a
                // second failure is not retried.
                int resultPush = command.PushTemplateToReader(templateFromDisk);
                if (resultPush < 0)
                {
                    string result = GetErrorMessage(resultPush);
                    Log.add_log(string.Format("Storing template error: {0}", result));

                    //move the mismatch template to the disable folder.
                    MoveTemplate mtemplate = new MoveTemplate();
                    // Hands the template that still fails to MoveTemplate.ExportToDisabled with
                    // this reader's id and the .tem extension.
                    mtemplate.ExportToDisabled(new List<Template> { mmt }, currentReader.ScannerIDString, GetBiodataFormat());
                }
                else
                {
                    Log.add_log(string.Format("Storing mismatched template {0}_{1} successfully.", mmt.TemplateId, mmt.FingerIndex));
                }

                //Check new reader update.
                PerformPushPull.IsReaderTemplateNeedUpdateWms = true;
            }
        }

        /// <summary>
        /// The command object is kept; the next OpenConnection reopens it only when
        /// currentReader.Terminal4GComms is IntPtr.Zero.
        /// </summary>
        public override void CloseConnection()
        {
            command.CloseConnection(currentReader);
            
        }

        public override System.Collections.Generic.Dictionary<int, string> GetAccessLevels()
        {
            return this.command.GetLevels();
        }

        /// <summary>
        /// Changes a template's admin level by rewriting it. The raw template is read first, since
        /// the device copy is deleted next. Then every template in userTemplateList is removed from
        /// the reader, the selected one goes to the disabled folder, and admin_level is set to
        /// newRights before the bytes are converted and pushed. Returns true only when the push
        /// returns 1.
        /// </summary>
        public override bool UpdateTemplateAccessLevel(UserTemplate selectedTemplate, List<Template> userTemplateList, int newRights)
        {
            this.OpenConnection();
            Log.add_log(string.Format("Retrieving {0}_{1} from reader {2}.", selectedTemplate.TemplateId, selectedTemplate.FingerIndex, this.currentReader.ScannerIDString));
            var template = new BII_Template();
            var ret = this.command.RetrieveRawTemplateFromReader(selectedTemplate.TemplateId, selectedTemplate.FingerIndex, ref template);
            // Only 1 counts as a successful read; any other code aborts before anything is
            // deleted.
            if (ret != 1)
            {
                Log.add_log(string.Format("Template{0}_{1} retrieved from reader {2}...Error code {3}", selectedTemplate.TemplateId, selectedTemplate.FingerIndex, currentReader.ScannerIDString, ret));
                Log.add_log("Error occured: Selected template cannot be retrieved from the reader.");
                return false;
            }
            else
            {
                Log.add_log(string.Format("Template{0}_{1} retrieved from reader {2}...OK", selectedTemplate.TemplateId, selectedTemplate.FingerIndex, currentReader.ScannerIDString));
            }

            Log.add_log(string.Format("Removing total {0} template from reader.", userTemplateList.Count));
            // Passing the same list twice works because RemoveReaderTemplate iterates a copy;
            // successful deletes also drop those entries from userTemplateList.
            this.RemoveReaderTemplate(userTemplateList, userTemplateList, false);

            MoveTemplate mt = new MoveTemplate();
            mt.ExportToDisabled(new List<Template>(new[] { selectedTemplate }), this.currentReader.ScannerIDString, GetBiodataFormat());

            Log.add_log("Updating user access level");

            // newRights must be 0 to 255; otherwise Convert.ToByte throws OverflowException, after
            // the reader delete above has already run.
            template.admin_level = Convert.ToByte(newRights);
            byte[] data = this.command.ConvertToByte(template);
            if (data == null)
            {
                Log.add_log(string.Format("Failed template {0}_{1} conversion.", selectedTemplate.TemplateId, selectedTemplate.FingerIndex));
                return false;
            }
            // Starts at -1 so that an exception from the push leads to a false return.
            int iResult = -1;
            try
            {
                iResult = this.command.PushTemplateToReader(data);
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Failed storing template {0}_{1} to the reader.\r\n{2}", selectedTemplate.TemplateId, selectedTemplate.FingerIndex, ex.ToString()));
            }

            if (iResult != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// value is parsed as an int and sent to SetTnA; a null value converts to 0, and
        /// non-numeric text or a device exception is logged and gives -1.
        /// </summary>
        public override int SetDefaultConfigurations(string key, string value)
        {
            int result = -1;
            try
            {
                result = this.command.SetTnA(Convert.ToInt32(value));
            }
            catch (Exception ex)
            {
                Log.add_log_basic("Error occured:", ex);
            }

            return result;
        }

        /// <summary>
        /// Returns the command's result, or -1 when the call throws.
        /// </summary>
        public override int SetTimeDate(DateTime datetime)
        {
            int result = -1;
            try
            {
                result = this.command.SetReaderTimeDate(datetime);
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Error occured:{0}", ex.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Backs up reader templates that have no file yet. Each reader entry with neither a
        /// new-folder nor an export-folder file is read from the device and saved to the new
        /// folder. The count of files written is returned, e.g. 5 reader entries of which 3 have
        /// files give 2.
        /// </summary>
        public override int CheckTemplateExportNewFolder(List<Template> readerList)
        {
            int templatecount = 0;
            foreach (Template readerTemplate in readerList)
            {
                string pathToNew = Paths.New(currentReader.ScannerIDString) + string.Format("{0}_{1}{2}", readerTemplate.TemplateId, readerTemplate.FingerIndex, GetBiodataFormat());
                string pathToExport = Paths.Export(currentReader.ScannerIDString) + string.Format("{0}_{1}{2}", readerTemplate.TemplateId, readerTemplate.FingerIndex, GetBiodataFormat());

                //check whether the file exist on both new and export folder
                if (!System.IO.File.Exists(pathToNew) && !System.IO.File.Exists(pathToExport))
                {
                    //retrieve the template from the reader
                    byte[] templateData = RetrieveTemplateFromReader(readerTemplate.TemplateId, readerTemplate.FingerIndex);
                    templateData.SaveTemplateToDisk(readerTemplate.TemplateId, readerTemplate.FingerIndex, pathToNew);
                    Log.add_log(string.Format("{0}_{1}", readerTemplate.TemplateId, readerTemplate.FingerIndex));
                    ++templatecount;
                }
            }

            return templatecount;
        }

        /// <summary>
        /// Compare the export folder list and the reader list
        /// </summary>
        /// <param name="exportList"></param>
        /// <param name="readerList"></param>
        /// <returns></returns>
        public override List<Template> CompareList(List<Template> exportList, List<Template> readerList, BioType templateType)
        {
            // Collects the export entries missing from the reader as new Template objects that
            // carry only type, id and finger index.
            List<Template> list = new List<Template>();

            foreach (Template exportFolderTemplate in exportList)
            {
                // A reader entry with the same id and finger but a BioDataType other than
                // templateType does not count, so the export entry is still listed.
                if (!readerList.Exists(record => record.TemplateId == exportFolderTemplate.TemplateId && record.FingerIndex == exportFolderTemplate.FingerIndex && record.BioDataType == templateType))
                {
                    list.Add(new Template { BioDataType = exportFolderTemplate.BioDataType, TemplateId = exportFolderTemplate.TemplateId, FingerIndex = exportFolderTemplate.FingerIndex });
                }
            }

            return list;
        }

        /// <summary>
        /// Maps the reader's TaModeInt to the SetTnA argument: 1 sends 2, 0 sends 0, and any other
        /// value only logs.
        /// </summary>
        public override void SetTimeAttendence()
        {
            int result = -1;
            try
            {
                //set the time and attendence switch
                if (this.currentReader.TaModeInt == 1)
                {
                    result = this.command.SetTnA(2);
                }
                else if (currentReader.TaModeInt == 0)
                {
                    result = this.command.SetTnA(0);
                }
                else
                {
                    Log.add_log("Cannot find time and attendance setting. Call result " + result.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Error occured:{0} Call result {1}", ex.ToString(), result));
            }
        }

        /// <summary>
        /// Sends the AdminPin from the reader configuration as the device password; failures are
        /// only logged.
        /// </summary>
        public override void SetDevicePassword()
        {
            try
            {
                this.command.SetDevicePassword(this.currentReader.AdminPin);
            }
            catch (Exception ex)
            {
                Log.add_log_basic("Error occured:", ex);
            }
        }

        /// <summary>
        /// Forgets the command without closing it, so the next OpenConnection builds a fresh
        /// Morpho4GCommand from currentReader.
        /// </summary>
        public override void ClearCommand()
        {
            command = null;
        }

        /// <summary>
        /// Drops every reader entry with the server template's id and finger index; the device is
        /// not touched.
        /// </summary>
        public override void UpdateReaderList(List<Template> readerList, Template serverTemplate)
        {
            readerList.RemoveAll(readerTemplate => readerTemplate.TemplateId == serverTemplate.TemplateId && readerTemplate.FingerIndex == serverTemplate.FingerIndex);
        }
    }


}
