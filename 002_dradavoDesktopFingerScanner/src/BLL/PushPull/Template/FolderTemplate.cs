/*
 * Builds Template lists from the files in a reader's template folder. The id and finger index are
 * parsed from each file name, and the caller's BioType is stamped on each entry. The overload that
 * takes a user reuses the full scan and keeps only that user's templates.
 */
using dradavo.Desktop.FingerScanner.PPService;
using System.Collections.Generic;
using System.IO;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    using Template = dradavo.Desktop.FingerScanner.PPService.Template;

    public static class FolderTemplate
    {
        /// <summary>
        /// One template per file named id_finger plus the extension, e.g. 12_3.pklite; other
        /// names are skipped.
        /// </summary>
        public static List<Template> GetFolderTemplateList(string path, string extension, BioType bioType)
        {
            List<Template> list = new List<Template>();
            // The mask is a star plus the caller's extension, so the extension should include its
            // leading dot.
            foreach (string file in Directory.GetFiles(path, "*" + extension))
            {
                // Exactly two parts are required, so names such as "12" or "12_3_1" are skipped. A
                // negative id fails the uint parse and is skipped too.
                string[] parts = Path.GetFileNameWithoutExtension(file).Split('_');
                uint id;
                int finger;
                if (parts.Length == 2 && uint.TryParse(parts[0], out id) && int.TryParse(parts[1], out finger))
                {
                    list.Add(new Template { TemplateId = id, FingerIndex = finger, BioDataType = bioType });
                }
            }
            return list;
        }

        public static List<Template> GetFolderTemplateList(string path, string extension, BioType bioType, Template user)
        {
            // Scans the whole folder on each call and then filters by TemplateId, so every finger
            // file of that user is returned.
            return GetFolderTemplateList(path, extension, bioType).FindAll(t => t.TemplateId == user.TemplateId);
        }
    }
}
