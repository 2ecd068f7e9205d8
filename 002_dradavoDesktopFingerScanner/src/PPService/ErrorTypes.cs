using System.ServiceModel;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

namespace dradavo.Desktop.FingerScanner.PPService
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ErrorTypes", Namespace = "http://schemas.datacontract.org/2004/07/")]
    public enum ErrorTypes : int
    {
        [EnumMemberAttribute()]
        InvalidIDNumber = 0,

        [EnumMemberAttribute()]
        None = 1,

        [EnumMemberAttribute()]
        TemplateInactive = 2,

        [EnumMemberAttribute()]
        TemplateHaveNoOrg = 3,

        [EnumMemberAttribute()]
        ReaderHaveNoOrg = 4,

        [EnumMemberAttribute()]
        ReaderInactive = 5,

        [EnumMemberAttribute()]
        AddRecordError = 6,
    }
}
