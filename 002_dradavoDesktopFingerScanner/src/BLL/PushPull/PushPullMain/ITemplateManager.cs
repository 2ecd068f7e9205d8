/*
 * Contract TemplateManager fulfils: wiping templates from a reader, and fetching server templates
 * for a list of ids in batches of at most range ids.
 */
using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.General;
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.PPService;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.PushPullMain
{
    using Template = dradavo.Desktop.FingerScanner.PPService.Template;

    public interface ITemplateManager
    {
        void ClearReaderExportTemplates();
        List<Template> LoadFromServer(List<int> ids, PPCommands pPCommands, int range);
    }
}
