/*
 * Compares template lists by the pair of TemplateId and FingerIndex to find differences between
 * templates known locally and templates reported by a reader. One method returns export-folder
 * entries missing from the reader, and the other returns inactive entries still present on it.
 * Both return new Template objects that copy only BioDataType, TemplateId and FingerIndex. Both
 * scan the whole reader list once for each input entry.
 */
using System.Collections.Generic;
using dradavo.Desktop.FingerScanner.BLL.PushPull;
using dradavo.Desktop.FingerScanner.PPService;
using Template = dradavo.Desktop.FingerScanner.PPService.Template;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull
{
    public class ArchiveTemplate
    {
        public List<PPService.Template> GetTemplatesDeletedReaderList(List<PPService.Template> exportFolderList, List<PPService.Template> readerTemplateList)
        {
            List<PPService.Template> diffList = new List<PPService.Template>();

            if (exportFolderList.Count == 0 && readerTemplateList.Count == 0)
                return diffList;
            
            foreach (PPService.Template exportFolderTemplate in exportFolderList)
            {
                // A match also needs the reader record to be a fingerprint template. For example,
                // export {(5,0),(5,1)} checked against reader {(5,0)} yields only (5,1).
                if (!readerTemplateList.Exists(record => (record.TemplateId == exportFolderTemplate.TemplateId) && (record.FingerIndex == exportFolderTemplate.FingerIndex) && (record.BioDataType == BioType.FingerPrintTemplate)))
                    diffList.Add(new PPService.Template { BioDataType = exportFolderTemplate.BioDataType, TemplateId = exportFolderTemplate.TemplateId, FingerIndex = exportFolderTemplate.FingerIndex });
            }

            return diffList;
        }

        public List<PPService.Template> GetTemplatesToRemoveFromReader(List<PPService.Template> inactiveTemplateList, List<PPService.Template> readerTemplateList)
        {
            List<PPService.Template> diffList = new List<PPService.Template>();

            if (inactiveTemplateList.Count == 0 && readerTemplateList.Count == 0)
                return diffList;
            
            foreach (PPService.Template inactiveTemplate in inactiveTemplateList)
            {
                // This is the opposite test: an inactive (5,1) is kept only when the reader holds
                // a fingerprint record with the same id and finger index.
                if (readerTemplateList.Exists(record => (record.TemplateId == inactiveTemplate.TemplateId) && (record.FingerIndex == inactiveTemplate.FingerIndex) && (record.BioDataType == BioType.FingerPrintTemplate)))
                    diffList.Add(new PPService.Template { BioDataType = inactiveTemplate.BioDataType, TemplateId = inactiveTemplate.TemplateId, FingerIndex = inactiveTemplate.FingerIndex });
            }

            return diffList;
        }
    }
}
