/*
 * Simulates a fingerprint reader by treating a per-scanner folder on disk as the device's template
 * store, where each template is a file named "{TemplateId}_{FingerIndex}.pklite". Reads list that
 * folder, removals delete files from it, and copies move files into it from the export folder.
 * Comparison, storing and list updates are passed to a Scanner5G bound to the same currentReader.
 * Configuration, password, time and attendance calls only write log lines. Status checks go
 * through NewStatusSet, which reports OK, so the batch success branches are the ones taken.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.Extension.Methods;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.Configuration;
using dradavo.Desktop.FingerScanner.PPService;
using Morpho.MorphoAccess.Maci;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    public class ScannerMock : Scanner
    {
        /// <summary>
        /// Builds a new Scanner5G on every access, sharing this mock's currentReader and calling
        /// SetCommand on it, so delegated calls act on the same reader settings.
        /// </summary>
        private Scanner5G Get
        {
            get
            {
                Scanner5G scanner = new Scanner5G();
                scanner.currentReader = currentReader;
                scanner.SetCommand(currentReader);
                return scanner;
            }
        }

        public override void OpenConnection()
        {
            currentReader.IsConnectionLive = true;
        }

        public override int GetReaderTemplateCount()
        {
            // Templates with a repeated TemplateId count once: entries with ids 7, 7 and 9 (two
            // fingers of user 7) give a count of 2.
            List<Template> readerTemplate = GetTemplateIdListFromReader();
            readerTemplate = readerTemplate.GroupBy(t => t.TemplateId).Select(ind => ind.First()).ToList();
            return readerTemplate.Count;
        }

        /// <summary>
        /// Returns how many reader templates have no file in either the new or the export folder,
        /// and writes a file into the new folder for each of them.
        /// </summary>
        public override int CheckTemplateExportNewFolder(List<Template> readerList)
        {
            int count = 0;

            // Both paths are joined to file names by plain concatenation, so they must end with a
            // directory separator.
            string newPath = Paths.New(currentReader.ScannerIDString);
            string exportPath = Paths.Export(currentReader.ScannerIDString);
            List<Template> newTemplates = new List<Template>();
            foreach (Template item in readerList)
            {
                // For id 42 the search pattern is "42_*.pklite", which matches any finger index of
                // that user.
                string preString = string.Format("{0}_*{1}", item.TemplateId, GetBiodataFormat());

                string[] newfiles = Directory.GetFiles(newPath, preString);
                string[] exportfiles = Directory.GetFiles(exportPath, preString);

                // A template is new only when neither folder holds a file for its id.
                if (newfiles.Count() == 0 && exportfiles.Count() == 0)
                {
                    newTemplates.Add(item);
                    count++;
                }
            }
            foreach (Template item in newTemplates)
            {
                string log = null;
                BasicFP bfp = new BasicFP();
                // The file content is the binary serialization of a newly constructed BasicFP, not
                // data taken from the template itself.
                byte[] b = HelperFunc.SerializeToBinary(bfp);
                if (b != null)
                {
                    // For id 42 and finger 3 this gives "{newPath}42_3.pklite".
                    string fname = string.Format("{0}{1}_{2}{3}", new object[] { newPath, item.TemplateId, item.FingerIndex, GetBiodataFormat() });
                    b.SaveTemplateToDisk(fname);
                    log = item.TemplateId.ToString() + "," + log;
                }
                else
                {
                    Log.add_log("Error saving template for user " + item.TemplateId.ToString());
                }
                Log.add_log(string.Format("Id:{0} Index: {1} {2}", item.TemplateId, log, "OK"));
                log = "";
            }
            return count;
        }

        public override void ClearCommand() { }

        public override void CloseConnection()
        {
        }

        public override List<Template> CompareList(List<Template> exportTemplate, List<Template> readerTemplate, BioType templateType)
        {
            // The templateType argument is not passed on; the Sigma template type is always used.
            List<Template> templateToAddToReader = Get.CompareList(exportTemplate, readerTemplate, BioType.MaSigmaFPTemplate);
            return templateToAddToReader;
        }

        public override Dictionary<int, string> GetAccessLevels()
        {
            return SigmaAccessLevels.Get();
        }

        public override string GetBiodataFormat()
        {
            return ".pklite";
        }

        public override BioType GetBiodataType()
        {
            return BioType.MaSigmaFPTemplate;
        }

        public override string GetErrorMessage(int errorCode)
        {
            // No error codes are mapped, so every code yields null.
            return null;
        }

        public override List<Template> GetTemplateIdListFromReader()
        {
            List<Template> readerTemplate = FolderTemplate.GetFolderTemplateList(Configuration.Paths.Reader(currentReader.ScannerIDString), GetBiodataFormat(), BioType.MaSigmaFPTemplate);
            return readerTemplate;
        }

        /// <summary>
        /// Clears reader or Removes specific templates
        /// </summary>
        /// <param name="templateToRemoveList">Delete these templates from reader</param>
        /// <param name="readerList">After deleting templates remove from this list</param>
        /// <param name="clearAllReaderTemp">True - deletes all users from the reader. Ignores parameter templateToRemoveList</param>
        public override void RemoveReaderTemplate(List<Template> templateToRemoveList, List<Template> readerList, bool clearAllReaderTemp)
        {
            // This branch deletes every .pklite file in the reader folder and empties readerList.
            if (clearAllReaderTemp)
            {
                // One record is built per excluded id; here the set's count only decides whether
                // the closing log line is written.
                RecordSet recordSet = new RecordSet();
                TemplateExclusion.GetList();
                Log.add_log("Retrieve excluded");
                foreach (uint item in TemplateExclusion.List)
                {
                    recordSet.Add(new Record(item.ToString()));
                }
                var files = Directory.GetFiles(Configuration.Paths.Reader(currentReader.ScannerIDString), string.Format("*{0}", GetBiodataFormat())).ToList();
                Log.add_log("Clear All");
                ClearReader(0, files);
                readerList.Clear();
                Log.add_log("Clear reader...OK");
                if (recordSet.Count() > 0)
                {

                    Log.add_log("Store exclusion list to reader");
                }
            }
            else
            {
                List<string> filesToRemove = new List<string>();
                Log.add_log(string.Format("Remove {0} templates", templateToRemoveList.Count));
                // Returns after logging when there is nothing to remove, so RemoveTemplateFromReader
                // always gets at least one file.
                if (templateToRemoveList.Count == 0) return;
                foreach (Template item in templateToRemoveList)
                {
                    // The path matches the naming used by CheckTemplateExportNewFolder, e.g.
                    // "{reader folder}7_1.pklite".
                    string fileName = Configuration.Paths.Reader(currentReader.ScannerIDString) + string.Format("{0}_{1}{2}", item.TemplateId, item.FingerIndex, GetBiodataFormat());
                    filesToRemove.Add(fileName);
                    Log.add_log(string.Format("{0}", item.TemplateId.ToString()));
                }
                int result = RemoveTemplateFromReader(filesToRemove);
                // readerList is pruned only when removal reports 1. Every entry sharing a removed
                // TemplateId goes, so removing (7,1) also drops (7,2).
                if (result == 1)
                {
                    if (templateToRemoveList != null)
                        Array.ForEach(templateToRemoveList.ToArray(), templateToDelete => readerList.RemoveAll(readerTemplate => readerTemplate.TemplateId == templateToDelete.TemplateId));
                }
                else
                {
                    Log.add_log(string.Format("Error: remove template from {0}", currentReader.ScannerIDString));
                }
            }
        }

        /// <summary>
        /// Deletes the given files, either all at once or in batches of
        /// AppConfig.RemoveUsersSigmaBatch, and returns 1 on success or -1 on a failed status.
        /// </summary>
        private int RemoveTemplateFromReader(List<string> userList)
        {
            int result = -1;
            List<string> removeList = new List<string>();
            int countUsers = 0;
            int totalrecs = 0;
            NewStatusSet sSet = null;
            // A batch size of 0 means no batching: every file is deleted in one call.
            if (AppConfig.RemoveUsersSigmaBatch == 0)
            {
                sSet = new NewStatusSet();

                ClearReader(0, userList);
                result = 1;

            }
            else
            {
                foreach (string record in userList)
                {
                    removeList.Add(record);
                    countUsers++;
                    // With batch size 3 and 7 files, two full batches of 3 are deleted here and
                    // the last file is left for the tail block below; totalrecs ends at 7.
                    if (countUsers == AppConfig.RemoveUsersSigmaBatch)
                    {
                        sSet = new NewStatusSet();
                        ClearReader(countUsers, removeList);
                        if (sSet.GetGlobalStatus() == StatusValue.OK)
                        {
                            result = 1;
                            removeList.Clear();
                            totalrecs += countUsers;
                            countUsers = 0;
                            Log.add_log(string.Format("{0} removed", totalrecs));
                        }
                        else
                        {
                            Log.add_log(string.Format("Error occured"));
                            result = -1;
                            break;
                        }
                    }
                }

                // The tail block runs only for a partial final batch; with 6 files and batch size
                // 3, countUsers is 0 here and it is skipped.
                if (countUsers < AppConfig.RemoveUsersSigmaBatch && countUsers > 0)
                {
                    sSet = new NewStatusSet();
                    ClearReader(countUsers, removeList);
                    if (sSet.GetGlobalStatus() == StatusValue.OK)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                    totalrecs += countUsers;
                }

                Log.add_log(string.Format("Total records {0} saved to device", totalrecs));
            }

            // sSet is assigned in every branch when userList is non-empty, which
            // RemoveReaderTemplate ensures before calling.
            Log.add_log("Operation result " + sSet.GetGlobalStatus().ToString());
            return result;
        }

        /// <summary>
        /// Deletes each path in the collection. The limit argument only drives a local counter and
        /// does not cap how many files are deleted.
        /// </summary>
        private void ClearReader(int limit, List<String> collection)
        {
            int countUsers = 0;
            foreach (string item in collection)
            {
                // File.Delete does not throw when the file is already absent, so missing templates
                // are skipped silently.
                File.Delete(item);
                if (limit != 0) countUsers++;
            }
        }

        /// <summary>
        /// Copies the named files from the export folder into the reader folder, in batches of
        /// AppConfig.AddUsersSigmaBatch, and returns true when the status checks pass.
        /// </summary>
        private bool SaveUserListToReader(List<string> collection)
        {
            NewStatusSet statusSet = new NewStatusSet();
            bool ret = false;
            try
            {
                Log.add_log("Saving users to reader");
                if (collection.Count() > 0)
                {
                    // With a batch size of 0, nothing is copied; only the status is checked.
                    if (AppConfig.AddUsersSigmaBatch == 0)
                    {
                        if (statusSet.GetGlobalStatus() == StatusValue.OK || statusSet.GetGlobalStatus() == StatusValue.ADDITIONNAL_INFO)
                        {
                            ret = true;
                        }
                    }
                    else
                    {
                        int countUsers = 0;
                        int totalrecs = 0;
                        List<string> saveList = new List<string>();
                        foreach (string record in collection)
                        {
                            saveList.Add(record);
                            countUsers++;
                            // Same chunking as RemoveTemplateFromReader: each full batch is copied
                            // and the counters reset, and a partial remainder is handled after the
                            // loop.
                            if (countUsers == AppConfig.AddUsersSigmaBatch)
                            {
                                CopyToReader(saveList);
                                if (statusSet.GetGlobalStatus() == StatusValue.OK || statusSet.GetGlobalStatus() == StatusValue.ADDITIONNAL_INFO)
                                {
                                    ret = true;
                                    saveList.Clear();
                                    totalrecs += countUsers;
                                    Log.add_log(string.Format("{0} saved", totalrecs));
                                    countUsers = 0;
                                }
                                else
                                {
                                    Log.add_log(string.Format("Error occured: Total records {0} saved to device. Database proxy valid {1} - {2} - ", countUsers, currentReader.DatabaseProxy5G.IsValid(), statusSet.GetGlobalStatus().ToString()));
                                    ret = false;
                                    break;
                                }
                            }
                        }

                        if (countUsers < AppConfig.AddUsersSigmaBatch && countUsers > 0)
                        {
                            CopyToReader(saveList);
                            if (statusSet.GetGlobalStatus() == StatusValue.OK || statusSet.GetGlobalStatus() == StatusValue.ADDITIONNAL_INFO)
                            {
                                ret = true;
                            }
                            else
                            {
                                ret = false;
                            }
                            totalrecs += countUsers;
                            Log.add_log(string.Format("Total records {0} saved to device", totalrecs));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.add_log(string.Format("Error - {0}", ex.ToString()));
            }
            finally
            {
                // Runs even after an exception and rescans the reader folder, so the logged count
                // reflects the files actually present.
                Log.add_log(string.Format("Total records {0} saved to device. Database proxy valid {1} - {2}", GetReaderTemplateCount(), true, statusSet.GetGlobalStatus().ToString()));
            }
            return ret;
        }

        public override int SetDefaultConfigurations(string key, string value)
        {
            // Only logs; 1 is returned as the success value.
            Log.add_log("Mock SetDefaultConfigurations: key=" + key + " value=" + value);
            return 1;
        }

        public override void SetDevicePassword()
        {
            // The password is masked in the log, and nothing is stored.
            Log.add_log("Mock SetDevicePassword=********");
        }

        public override void SetTimeAttendence()
        {
            Log.add_log("Mock SetTimeAttendence=" + currentReader.TaModeInt.ToString());
        }

        public override int SetTimeDate(DateTime datetime)
        {
            Log.add_log("Mock SetTimeDate=" + datetime.ToString());
            return 1;
        }

        public override void StoreExportTemplateToReader(StoreTemplateLists data)
        {
            Get.StoreExportTemplateToReader(data);
        }

        /// <summary>
        /// Entries are bare file names resolved against both the export and reader folders. Copy
        /// overwrites any existing reader file with the same name.
        /// </summary>
        private void CopyToReader(List<string> collection)
        {
            foreach (string item in collection)
            {
                string src = Paths.Export(currentReader.ScannerIDString) + item;
                string dest = Configuration.Paths.Reader(currentReader.ScannerIDString) + item;
                File.Copy(src, dest, true);
            }
        }

        /// <summary>
        /// Builds one BasicFP per template whose Version holds its file name, e.g. "7_1.pklite",
        /// and appends each name to the caller's userList as a side effect.
        /// </summary>
        private BasicFPList Getfp(List<Template> templateIndexList, List<string> userList)
        {
            BasicFPList newbasiclist = new BasicFPList();
            try
            {
                foreach (Template item in templateIndexList)
                {
                    BasicFP newtemplate = new BasicFP();
                    newtemplate.Version = string.Format("{0}_{1}{2}", item.TemplateId, item.FingerIndex, GetBiodataFormat());
                    newbasiclist.FpList.Add(newtemplate);
                    userList.Add(newtemplate.Version);
                }
            }
            catch (Exception ex)
            {
                // The error is logged under the first template's id, not the one being processed,
                // and the partly filled list is still returned.
                Log.add_log(string.Format("[{0}] {1}", templateIndexList[0].TemplateId, ex.Message));
            }
            return newbasiclist;
        }

        public override void UpdateReaderList(List<Template> readerList, Template serverTemplate)
        {

            Get.UpdateReaderList(readerList, serverTemplate);
        }
    }

    /// <summary>
    /// A status set that always reports OK and holds nothing to release, so Dispose is empty.
    /// </summary>
    public class NewStatusSet : IStatusSet, IDisposable
    {
        public void Dispose()
        {
        }

        public StatusValue GetGlobalStatus()
        {
            return StatusValue.OK;
        }
    }
}
