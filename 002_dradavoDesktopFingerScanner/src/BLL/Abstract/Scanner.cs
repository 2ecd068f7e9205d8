/*
 * Defines the contract each reader model implements to drive one physical reader. The reader is
 * the one held in the public currentReader field, which callers set and read, for example
 * ReaderData. The transaction-log strategy is injected through SetTimeLogBehaviour, and
 * TimeLogBehaviour stays null until that call. Only two members have a body here, and a model that
 * does not override them reports no template indexes and no access-level change.
 */
using dradavo.Desktop.FingerScanner.BLL.PushPull.Template;
using dradavo.Desktop.FingerScanner.BLL.Scanners;
using dradavo.Desktop.FingerScanner.BLL.Timelog;
using dradavo.Desktop.FingerScanner.PPService;
using System;
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.Abstract
{
    /// <summary>
    /// Base of the reader models (Mock, 4G, 5G): one instance drives the reader held in
    /// currentReader.
    /// </summary>
    public abstract class Scanner
    {
        /// <summary>
        /// Public and mutable: every abstract operation of a subclass works against whatever reader
        /// this field holds at the time of the call.
        /// </summary>
        public ScannerObject currentReader;

        /// <summary>
        /// The getter is protected and the setter private, so SetTimeLogBehaviour is the only way
        /// callers can supply the strategy.
        /// </summary>
        protected IScannerTimeLog TimeLogBehaviour { get; private set; }

        public void SetTimeLogBehaviour(IScannerTimeLog timeLog)
        {
            TimeLogBehaviour = timeLog;
        }

        public abstract void OpenConnection();
        public abstract void CloseConnection();
        public abstract void ClearCommand();
        public abstract int GetReaderTemplateCount();
        public abstract List<Template> GetTemplateIdListFromReader();
        public abstract void RemoveReaderTemplate(List<Template> templateToRemoveList, List<Template> readerList, bool clearAllReaderTemp);
        public abstract int CheckTemplateExportNewFolder(List<Template> readerList);
        public abstract List<Template> CompareList(List<Template> exportList, List<Template> readerList, BioType templateType);
        public abstract void StoreExportTemplateToReader(StoreTemplateLists data);
        public abstract void UpdateReaderList(List<Template> readerList, Template serverTemplate);
        public abstract Dictionary<int, string> GetAccessLevels();
        public abstract string GetBiodataFormat();
        public abstract BioType GetBiodataType();
        public abstract string GetErrorMessage(int errorCode);
        public abstract int SetDefaultConfigurations(string key, string value);
        public abstract void SetDevicePassword();
        public abstract void SetTimeAttendence();
        public abstract int SetTimeDate(DateTime datetime);

        /// <summary>
        /// Default for models without per-id index lookup: always an empty list, never null.
        /// </summary>
        public virtual List<UserTemplate> GetTemplateIndexesById(uint templateid)
        {
            return new List<UserTemplate>();
        }

        /// <summary>
        /// Default is false, meaning no rights were changed; only a model that overrides this can
        /// change access levels.
        /// </summary>
        public virtual bool UpdateTemplateAccessLevel(UserTemplate selectedTemplate, List<Template> userTemplateList, int newRights)
        {
            return false;
        }
    }
}
