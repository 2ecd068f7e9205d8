namespace dradavo.Desktop.FingerScanner.PPService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BioType", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum BioType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FingerPrintTemplate = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaSigmaFPTemplate = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PushPullSyncSettings", Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum PushPullSyncSettings : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PullNewTemplate = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PullAllTemplate = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Template", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class Template {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint TemplateId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FingerIndex { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public dradavo.Desktop.FingerScanner.PPService.BioType BioDataType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReaderUnit", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class ReaderUnit {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScannerConfig { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmployeeRecord", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class EmployeeRecord {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PushTemplateStatusRecord", Namespace="http://schemas.datacontract.org/2004/07/")]
    public partial class PushTemplateStatusRecord {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PushPullClient : System.ServiceModel.ClientBase<dradavo.Desktop.FingerScanner.PPService.IPushPull>, dradavo.Desktop.FingerScanner.PPService.IPushPull {
        
        public PushPullClient() {
        }
        
        public System.Collections.Generic.List<int> GetTemplateIDs(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates, dradavo.Desktop.FingerScanner.PPService.BioType type) {
            return base.Channel.GetTemplateIDs(readerId, templateConfig, ref IsClearExistingTemplates, type);
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesBioData(System.Collections.Generic.List<int> contactBioDataIDs) {
            return base.Channel.GetTemplatesBioData(contactBioDataIDs);
        }
        
        public dradavo.Desktop.FingerScanner.PPService.PushTemplateStatusRecord PushTemplateToDatabase(dradavo.Desktop.FingerScanner.PPService.Template template, byte[] templateData, int readerId) {
            return base.Channel.PushTemplateToDatabase(template, templateData, readerId);
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplates(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates) {
            return base.Channel.GetAllTemplates(readerId, templateConfig, ref IsClearExistingTemplates);
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplatesToUpdate(int readerId) {
            return base.Channel.GetAllTemplatesToUpdate(readerId);
        }
        
        public System.DateTime GetReaderLastSyncDate(int readerId) {
            return base.Channel.GetReaderLastSyncDate(readerId);
        }
        
        public bool UpdateReaderLastSyncDate(int readerId, dradavo.Desktop.FingerScanner.PPService.Template template) {
            return base.Channel.UpdateReaderLastSyncDate(readerId, template);
        }
        
        public bool UpdateReaderTemplateTotal(int readerId, int total) {
            return base.Channel.UpdateReaderTemplateTotal(readerId, total);
        }
        
        public byte[] GetTemplate(string templateId, int fingerIndex, dradavo.Desktop.FingerScanner.PPService.BioType biodataType) {
            return base.Channel.GetTemplate(templateId, fingerIndex, biodataType);
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesToRemoveFromReader(int readerId) {
            return base.Channel.GetTemplatesToRemoveFromReader(readerId);
        }
        
        public void SetTemplatesToRemoveFromReader(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list) {
            base.Channel.SetTemplatesToRemoveFromReader(list);
        }
        
        public int SetTemplatesToUpdate(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list, int readerid) {
            return base.Channel.SetTemplatesToUpdate(list, readerid);
        }
        
        public bool SetDsVersion(int readerid, string version) {
            return base.Channel.SetDsVersion(readerid, version);
        }
        
        public dradavo.Desktop.FingerScanner.PPService.ReaderUnit GetReaderUnit(int readerID) {
            return base.Channel.GetReaderUnit(readerID);
        }
        
        public System.DateTime GetUtcDateTime() {
            return base.Channel.GetUtcDateTime();
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplatesWithBiotype(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates, dradavo.Desktop.FingerScanner.PPService.BioType biodatatype) {
            return base.Channel.GetAllTemplatesWithBiotype(readerId, templateConfig, ref IsClearExistingTemplates, biodatatype);
        }
        
        public byte[] GetTemplateByReaderId(string templateId, int fingerIndex, dradavo.Desktop.FingerScanner.PPService.BioType biodataType, int readerid) {
            return base.Channel.GetTemplateByReaderId(templateId, fingerIndex, biodataType, readerid);
        }
        
        public System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesToRemoveFromReaderWithBiotype(int readerId, dradavo.Desktop.FingerScanner.PPService.BioType biotype) {
            return base.Channel.GetTemplatesToRemoveFromReaderWithBiotype(readerId, biotype);
        }
        
        public int ArchiveTemplateListFromReaderWithBiotype(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list, int readerid, dradavo.Desktop.FingerScanner.PPService.BioType biotype) {
            return base.Channel.ArchiveTemplateListFromReaderWithBiotype(list, readerid, biotype);
        }
        
        public dradavo.Desktop.FingerScanner.PPService.EmployeeRecord GetEmployeeRecord(string templateid) {
            return base.Channel.GetEmployeeRecord(templateid);
        }
        
        public void UpdateReader(bool isLogSyncDate, bool isLogSyncSuccessDate, string logSyncStatus, int readerid) {
            base.Channel.UpdateReader(isLogSyncDate, isLogSyncSuccessDate, logSyncStatus, readerid);
        }
        
        public void UpdateLastConfigdateReader(int readerid) {
            base.Channel.UpdateLastConfigdateReader(readerid);
        }
        
        public System.Nullable<System.DateTime> GetLastconfigDateReader(int readerid) {
            return base.Channel.GetLastconfigDateReader(readerid);
        }
        
        public System.Collections.Generic.List<string> GetReaderList(int orderby) {
            return base.Channel.GetReaderList(orderby);
        }
        
        public string CrossCheck_Reader_Org_Donseedid(int readerid, string donseedId) {
            return base.Channel.CrossCheck_Reader_Org_Donseedid(readerid, donseedId);
        }
    }
}
