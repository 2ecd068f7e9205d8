namespace dradavo.Desktop.FingerScanner.PPService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PPService.IPushPull")]
    public interface IPushPull {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplateIDs", ReplyAction="http://tempuri.org/IPushPull/GetTemplateIDsResponse")]
        System.Collections.Generic.List<int> GetTemplateIDs(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates, dradavo.Desktop.FingerScanner.PPService.BioType type);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplatesBioData", ReplyAction="http://tempuri.org/IPushPull/GetTemplatesBioDataResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesBioData(System.Collections.Generic.List<int> contactBioDataIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/PushTemplateToDatabase", ReplyAction="http://tempuri.org/IPushPull/PushTemplateToDatabaseResponse")]
        dradavo.Desktop.FingerScanner.PPService.PushTemplateStatusRecord PushTemplateToDatabase(dradavo.Desktop.FingerScanner.PPService.Template template, byte[] templateData, int readerId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetAllTemplates", ReplyAction="http://tempuri.org/IPushPull/GetAllTemplatesResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplates(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetAllTemplatesToUpdate", ReplyAction="http://tempuri.org/IPushPull/GetAllTemplatesToUpdateResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplatesToUpdate(int readerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetReaderLastSyncDate", ReplyAction="http://tempuri.org/IPushPull/GetReaderLastSyncDateResponse")]
        System.DateTime GetReaderLastSyncDate(int readerId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/UpdateReaderLastSyncDate", ReplyAction="http://tempuri.org/IPushPull/UpdateReaderLastSyncDateResponse")]
        bool UpdateReaderLastSyncDate(int readerId, dradavo.Desktop.FingerScanner.PPService.Template template);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/UpdateReaderTemplateTotal", ReplyAction="http://tempuri.org/IPushPull/UpdateReaderTemplateTotalResponse")]
        bool UpdateReaderTemplateTotal(int readerId, int total);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplate", ReplyAction="http://tempuri.org/IPushPull/GetTemplateResponse")]
        byte[] GetTemplate(string templateId, int fingerIndex, dradavo.Desktop.FingerScanner.PPService.BioType biodataType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplatesToRemoveFromReader", ReplyAction="http://tempuri.org/IPushPull/GetTemplatesToRemoveFromReaderResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesToRemoveFromReader(int readerId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/SetTemplatesToRemoveFromReader", ReplyAction="http://tempuri.org/IPushPull/SetTemplatesToRemoveFromReaderResponse")]
        void SetTemplatesToRemoveFromReader(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/SetTemplatesToUpdate", ReplyAction="http://tempuri.org/IPushPull/SetTemplatesToUpdateResponse")]
        int SetTemplatesToUpdate(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list, int readerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/SetDsVersion", ReplyAction="http://tempuri.org/IPushPull/SetDsVersionResponse")]
        bool SetDsVersion(int readerid, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetReaderUnit", ReplyAction="http://tempuri.org/IPushPull/GetReaderUnitResponse")]
        dradavo.Desktop.FingerScanner.PPService.ReaderUnit GetReaderUnit(int readerID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetUtcDateTime", ReplyAction="http://tempuri.org/IPushPull/GetUtcDateTimeResponse")]
        System.DateTime GetUtcDateTime();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetAllTemplatesWithBiotype", ReplyAction="http://tempuri.org/IPushPull/GetAllTemplatesWithBiotypeResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetAllTemplatesWithBiotype(int readerId, dradavo.Desktop.FingerScanner.PPService.PushPullSyncSettings templateConfig, ref bool IsClearExistingTemplates, dradavo.Desktop.FingerScanner.PPService.BioType biodatatype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplateByReaderId", ReplyAction="http://tempuri.org/IPushPull/GetTemplateByReaderIdResponse")]
        byte[] GetTemplateByReaderId(string templateId, int fingerIndex, dradavo.Desktop.FingerScanner.PPService.BioType biodataType, int readerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetTemplatesToRemoveFromReaderWithBiotype", ReplyAction="http://tempuri.org/IPushPull/GetTemplatesToRemoveFromReaderWithBiotypeResponse")]
        System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> GetTemplatesToRemoveFromReaderWithBiotype(int readerId, dradavo.Desktop.FingerScanner.PPService.BioType biotype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/ArchiveTemplateListFromReaderWithBiotype", ReplyAction="http://tempuri.org/IPushPull/ArchiveTemplateListFromReaderWithBiotypeResponse")]
        int ArchiveTemplateListFromReaderWithBiotype(System.Collections.Generic.List<dradavo.Desktop.FingerScanner.PPService.Template> list, int readerid, dradavo.Desktop.FingerScanner.PPService.BioType biotype);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetEmployeeRecord", ReplyAction="http://tempuri.org/IPushPull/GetEmployeeRecordResponse")]
        dradavo.Desktop.FingerScanner.PPService.EmployeeRecord GetEmployeeRecord(string templateid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/UpdateReader", ReplyAction="http://tempuri.org/IPushPull/UpdateReaderResponse")]
        void UpdateReader(bool isLogSyncDate, bool isLogSyncSuccessDate, string logSyncStatus, int readerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/UpdateLastConfigdateReader", ReplyAction="http://tempuri.org/IPushPull/UpdateLastConfigdateReaderResponse")]
        void UpdateLastConfigdateReader(int readerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetLastconfigDateReader", ReplyAction="http://tempuri.org/IPushPull/GetLastconfigDateReaderResponse")]
        System.Nullable<System.DateTime> GetLastconfigDateReader(int readerid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/GetReaderList", ReplyAction="http://tempuri.org/IPushPull/GetReaderListResponse")]
        System.Collections.Generic.List<string> GetReaderList(int orderby);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPushPull/CrossCheck_Reader_Org_Donseedid", ReplyAction="http://tempuri.org/IPushPull/CrossCheck_Reader_Org_DonseedidResponse")]
        string CrossCheck_Reader_Org_Donseedid(int readerid, string donseedId);
    }
}

namespace dradavo.Desktop.FingerScanner.SupportTicketService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SupportTicketService.ISupportTicketService")]
    public interface ISupportTicketService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISupportTicketService/LogSupportTicket", ReplyAction="http://tempuri.org/ISupportTicketService/LogSupportTicketResponse")]
        void LogSupportTicket(string ticketId, string ticketType, string status, System.DateTime statusDate, string exceptionDomain, string exceptionMessage, string exceptionDescription);
    }
}
