using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using System.Collections.Generic;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull
{
    /// <summary>
    /// Template sync steps on one reader.
    /// </summary>
    public class PerformPushPull
    {
        /// <summary>
        /// Set when templates were stored on a reader, so the server's copy needs updating.
        /// </summary>
        public static bool IsReaderTemplateNeedUpdateWms { get; set; }

        private Scanner scanner;
        private List<PPService.Template> readerList = new List<PPService.Template>();

        public PerformPushPull(Scanner scanner)
        {
            this.scanner = scanner;
        }

        public List<PPService.Template> GetReaderTemplates()
        {
            readerList = scanner.GetTemplateIdListFromReader();
            Log.add_log(string.Format("{0} templates on reader {1}", readerList.Count, scanner.currentReader.ScannerIDString));
            return readerList;
        }

        /// <summary>
        /// Clears the reader's templates (its exclusion list stays) and empties its export folder.
        /// </summary>
        public void ClearAllExistingTemplates(bool clearReader)
        {
            if (!clearReader)
                return;
            scanner.RemoveReaderTemplate(null, readerList, true);
            foreach (string file in Directory.GetFiles(Paths.Export(scanner.currentReader.ScannerIDString)))
            {
                File.Delete(file);
            }
            Log.add_log("Export folder cleared");
        }
    }
}
