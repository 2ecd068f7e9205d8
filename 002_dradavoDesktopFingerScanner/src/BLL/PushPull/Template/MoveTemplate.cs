/*
 * Moves a reader's template files from its export folder into its disabled or failed folder. The
 * file names are rebuilt from each template's id and finger index, the same form FolderTemplate
 * parses.
 */
using dradavo.Desktop.FingerScanner.BLL.General.Writelog;
using System.Collections.Generic;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    using Paths = dradavo.Desktop.FingerScanner.Configuration.Paths;
    using Template = dradavo.Desktop.FingerScanner.PPService.Template;

    /// <summary>
    /// Moves template files out of a reader's export folder.
    /// </summary>
    public class MoveTemplate
    {
        public void ExportToDisabled(List<Template> templates, string scannerId, string extension)
        {
            Move(templates, scannerId, extension, Paths.Disabled(scannerId));
        }

        public void ExportToFailed(List<Template> templates, string scannerId, string extension)
        {
            Move(templates, scannerId, extension, Paths.Failed(scannerId));
        }

        private void Move(List<Template> templates, string scannerId, string extension, string folder)
        {
            foreach (Template template in templates)
            {
                // For id 7, finger 2 and ".ext" this gives "7_2.ext".
                string file = string.Format("{0}_{1}{2}", template.TemplateId, template.FingerIndex, extension);
                // Folder and file name are joined by plain concatenation, so the export folder and
                // the target folder must each end in a path separator.
                string from = Paths.Export(scannerId) + file;
                // A template with no file in the export folder is skipped without a log line.
                if (File.Exists(from))
                {
                    // overwrite is true, so an existing file of that name in the target folder is
                    // deleted before the move.
                    from.MoveFile(folder + file, true);
                    Log.add_log(string.Format("{0} moved to {1}", file, folder));
                }
            }
        }
    }
}
