/*
 * Changes one template's access level on a reader and removes templates from it. RetrieveTemplate
 * loads the selected template into RetrievedSelectedTemplate, UpdateTemplate edits its admin level
 * in that buffer, and StoreTemplate sends the buffer back. These three calls must therefore run in
 * that order on the same instance. Each reader call opens its own connection and closes it in
 * finally, logging exceptions raised while connected and reporting failure through its return
 * value. MoveExportToDisable moves the selected template's file from the export folder to the
 * disabled folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dradavo.Desktop.FingerScanner.BLL;
using System.Windows.Forms;
using SecureAdminApi;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.Types;
using static dradavo.Desktop.FingerScanner.BLL.PushPull.Extensions;

namespace dradavo.Desktop.FingerScanner.BLL.Reader
{
    public class UpdateReaderTemplate : ConnectClock
    {
        private UserTemplate selectedTemplate;
        private ScannerObject selectedReader;
        /// <summary>
        /// Buffer shared by RetrieveTemplate, UpdateTemplate and StoreTemplate. It starts as an
        /// empty structure until a retrieve fills it.
        /// </summary>
        private BII_Template RetrievedSelectedTemplate = new BII_Template();

        public UpdateReaderTemplate(UserTemplate selected, ScannerObject scanner)
        {
            selectedTemplate = selected;
            selectedReader = scanner;
        }

        public int RetrieveTemplate()
        {
            // A return of 1 means the device read the template. The value stays -1 when opening
            // the connection or the read itself threw.
            int retCode = -1;

            try
            {
                OpenConnection(selectedReader);
                retCode = RetrieveRawTemplateFromReader(selectedTemplate.TemplateId, selectedTemplate.FingerIndex, ref RetrievedSelectedTemplate);
            }
            catch (Exception ex)
            {
                Writelog.Log.add_log(ex.ToString());
            }
            finally
            {
                CloseConnection(false);
            }

            if (retCode != 1)
            {
                return retCode;
            } 
            return retCode;
            
        }

        /// <summary>
        /// Erases templates one at a time so that one failure does not stop the rest. The result is
        /// false if any single erase failed or an exception was thrown.
        /// </summary>
        public bool RemoveFromReader(List<UserTemplate> list)
        {
            bool finalResult = true;
            try
            {
                OpenConnection(selectedReader);
                // A null list erases nothing and still returns true.
                if (list != null)
                {
                    UserTemplate[] templateDel = list.ToArray();
                    // Each template is erased in its own call with a count of 1. A return inside
                    // the lambda only ends the current item, so the loop goes on to the next one.
                    Array.ForEach(templateDel, templateToDelete =>
                    {
                        uint[] TemplateIDList = {templateToDelete.TemplateId};
                        int[] FingerIndexList = {templateToDelete.FingerIndex};
                        int returncode = RemoveTemplateFromReader(TemplateIDList, FingerIndexList, 1);
                        if (returncode < 0)
                        {
                            string ErrorMessage = GetErrorMessage(returncode);
                            Writelog.Log.add_log($"Error: {ErrorMessage} removing template {templateToDelete.TemplateId}_{templateToDelete.FingerIndex} from the reader");
                            finalResult = false;
                            return;
                        }

                        Writelog.Log.add_log($"Removing template {templateToDelete.TemplateId}_{templateToDelete.FingerIndex} from the reader");

                        return;
                    });
                }

            }
            catch (Exception ex)
            {
                Writelog.Log.add_log(ex.ToString());
                finalResult = false;
            }
            finally
            {
                CloseConnection(false);
            }

            return finalResult;
        }

        public bool MoveExportToDisable(string readerid)
        {
            bool success = true;
            // Files are named "<TemplateId>_<FingerIndex>.tem", so id 42 on finger 3 gives
            // "42_3.tem".
            var file = $"{selectedTemplate.TemplateId}_{selectedTemplate.FingerIndex}.tem";

            // Export and Disabled both end with a backslash, so the file name is appended
            // directly.
            var sourceTemplate = Paths.Export(readerid) + file;
            var targetTemplate = Paths.Disabled(readerid) + file;

            try
            {
                sourceTemplate.MoveFile(targetTemplate, true);
                Writelog.Log.add_log($"{file} moved from export to disabled folder...OK");
            }
            catch (Exception e)
            {
                Writelog.Log.add_log(e.ToString());
                success = false;
            }
            return success;
        }

        public void UpdateTemplate(UserType userType)
        {
            Writelog.Log.add_log("Updating user access level");
            // Convert.ToByte throws OverflowException when the enum's integer value is outside 0
            // to 255.
            RetrievedSelectedTemplate.admin_level = Convert.ToByte((int)userType);
        }

        public int StoreTemplate()
        {
            int retCode = -1;

            // Conversion runs outside the try, so a conversion exception reaches the caller. A
            // null result returns -1 before any connection is opened.
            byte[] data = ConvertToByte(RetrievedSelectedTemplate);

            if (data == null)
            {
                Writelog.Log.add_log($"Failed template {selectedTemplate.TemplateId}_{selectedTemplate.FingerIndex} conversion.");
                return retCode;
            }

            try
            {
                OpenConnection(selectedReader);
                // Returns the device's store code. The value stays -1 if opening the connection or
                // the store threw.
                retCode = StoreTemplateToReader(data);
            }
            catch (Exception ex)
            {
                Writelog.Log.add_log($"Failed storing template {selectedTemplate.TemplateId}_{selectedTemplate.FingerIndex} to the reader.\r\n{ex}");
            }
            finally
            {
                CloseConnection(false);
            }

            return retCode;
        }
    }
}
