using System.Collections.Generic;
using SecureAdminApi;

namespace dradavo.Desktop.FingerScanner
{
    /// <summary>
    /// Sorts template entries by iTemplateId; a zero id on either side makes Compare return -1,
    /// otherwise 1 when the first id is lower, else 0.
    /// </summary>
    public class AscendingOrder : IComparer<BII_Template_Info_List>
    {
        public int Compare(BII_Template_Info_List template1, BII_Template_Info_List template2)
        {
            if (template1.iTemplateId != 0 && template2.iTemplateId != 0)
            {
                if (template1.iTemplateId < template2.iTemplateId)
                    return 1;
                else
                    return 0;
            }
            else
                return -1;
        }
    }
}
