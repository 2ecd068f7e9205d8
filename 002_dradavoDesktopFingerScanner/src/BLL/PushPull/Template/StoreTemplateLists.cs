using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    using Template = dradavo.Desktop.FingerScanner.PPService.Template;

    /// <summary>
    /// The lists one store-to-reader pass works on.
    /// </summary>
    public class StoreTemplateLists
    {
        public List<Template> ExportFolderList { get; set; }
        public List<Template> ReaderTemplateList { get; set; }
        public List<Template> ServerTemplates { get; set; }
        /// <summary>
        /// True when ServerTemplates carry the users' names.
        /// </summary>
        public bool IsServerTemplateCBD { get; set; }
        public PPCommands PPCommand { get; set; }
    }
}
