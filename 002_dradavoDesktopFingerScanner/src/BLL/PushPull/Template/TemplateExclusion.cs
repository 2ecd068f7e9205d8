/*
 * Parses the comma-separated exclusion setting into a list of template ids and keeps the last
 * parse in List.
 */
using dradavo.Desktop.FingerScanner.Configuration;
using System;
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    /// <summary>
    /// Template ids that the sync leaves alone, from the comma-separated exclusion setting.
    /// </summary>
    public static class TemplateExclusion
    {
        public static List<uint> List { get; private set; } = new List<uint>();

        public static List<uint> GetList()
        {
            List<uint> list = new List<uint>();
            // Empty entries are dropped, so "1,,2," gives 1 and 2. An entry of blanks only, or any
            // non-number, makes Convert.ToUInt32 throw a FormatException.
            foreach (string id in AppConfig.PPExclusionCSVList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(Convert.ToUInt32(id.Trim()));
            }
            // Each GetList call re-reads the setting and replaces List with a new list.
            List = list;
            return List;
        }
    }
}
