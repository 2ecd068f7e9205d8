using System.Collections.Generic;
using SecureAdminApi;

namespace dradavo.Desktop.FingerScanner
{
    /// <summary>
    /// Sorts template entries by iTemplateId, lowest first; entries with a zero id come before
    /// all others.
    /// </summary>
    public class AscendingOrder : IComparer<BII_Template_Info_List>
    {
        public int Compare(BII_Template_Info_List template1, BII_Template_Info_List template2)
        {
            if (template1.iTemplateId != 0 && template2.iTemplateId != 0)
            {
                return template1.iTemplateId.CompareTo(template2.iTemplateId);
            }
            else
                return (template2.iTemplateId == 0).CompareTo(template1.iTemplateId == 0);
        }
    }
}
