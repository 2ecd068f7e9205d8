/*
 * Keeps Template objects in a private list that callers add to one at a time and read back whole.
 */
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    using dradavo.Desktop.FingerScanner.PPService;

    public class ServerTemplates
    {
        private List<Template> List { get; set; }
        public ServerTemplates()
        {
            List = new List<Template>();
        }
        public void AddToList(Template template)
        {
            List.Add(template);
        }
        /// <summary>
        /// Returns the list itself, not a copy, so caller changes show up here.
        /// </summary>
        public List<Template> GetList()
        {
            return List;
        }
    }
}
