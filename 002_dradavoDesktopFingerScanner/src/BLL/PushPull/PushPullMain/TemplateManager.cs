/*
 * Runs template work for one Scanner: clearing a reader through PerformPushPull, and pulling
 * server templates by id through PPCommands. LoadFromServer appends every batch result to one
 * list, and GetRangeBatch does each fetch and hands back a reset counter.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General;
using Writelog = dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using dradavo.Desktop.FingerScanner.PPService;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.PushPullMain
{
    using Template = dradavo.Desktop.FingerScanner.PPService.Template;

    public class TemplateManager : ITemplateManager
    {
        Scanner ScannerActions { get; set; }
        public TemplateManager(Scanner scanner)
        {
            ScannerActions = scanner;
        }

        public void ClearReaderExportTemplates()
        {
            // Without a scanner nothing is attempted: the user is told, and no connection is
            // closed.
            if (ScannerActions == null)
            {
                MessageBox.Show("Reader is not selected");
                return;
            }
            try
            {
                // Both steps run on one PerformPushPull instance; an exception in either is
                // logged, not shown, so the completion message appears only on success.
                PerformPushPull pushPull = new PerformPushPull(ScannerActions);
                pushPull.GetReaderTemplates();
                pushPull.ClearAllExistingTemplates(true);
                MessageBox.Show("Clear from reader and export folder is complete");
            }
            catch (System.Exception ex)
            {
                Writelog.Log.add_log(ex.ToString());
            }
            finally
            {
                // Runs after success or failure, so the reader connection is closed either way.
                ScannerActions.CloseConnection();
            }
        }

        public List<Template> LoadFromServer(List<int> ids, PPCommands pPCommands, int range)
        {
            List<Template> contactBioDatas = new List<Template>();
            List<int> shortListIds = new List<int>();
            int count = 1;
            // When range is at least the id count, one request carries every id; a range of zero
            // or less never equals count, so all ids fall into the final leftover batch.
            if (range < ids.Count)
            {
                for (int i = 0; i < ids.Count; i++)
                {
                    shortListIds.Add(ids[i]);
                    if (count == range)
                    {
                        // count comes back as 0 and the increment below makes it 1, so full
                        // batches hold exactly range ids. Example: five ids with range 2 give
                        // requests of 2, 2 and 1.
                        count = GetRangeBatch(pPCommands, contactBioDatas, shortListIds, count);
                    }
                    count++;
                }
                // Sends the remainder that did not fill a whole batch.
                if (shortListIds.Count > 0)
                {
                    count = GetRangeBatch(pPCommands, contactBioDatas, shortListIds, count);
                }
            }
            else
            {
                List<Template> q = pPCommands.GetTemplateBioDatas(ids);
                contactBioDatas.AddRange(q);
            }
            return contactBioDatas;
        }

        /// <summary>
        /// Always returns 0 and empties shortListIds, so the caller starts the next batch clean;
        /// the logged count is the running total, not this batch's size.
        /// </summary>
        private static int GetRangeBatch(PPCommands pPCommands, List<Template> contactBioDatas, List<int> shortListIds, int count)
        {
            List<Template> q = pPCommands.GetTemplateBioDatas(shortListIds);
            contactBioDatas.AddRange(q);
            Writelog.Log.add_log("add to server template queue count=" + contactBioDatas.Count);
            shortListIds.Clear();
            count = 0;
            return count;
        }

    }
}
