using System;
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    /// <summary>
    /// One finger template as it is stored in a template file.
    /// </summary>
    [Serializable]
    public class BasicFP
    {
        public UserRights UserRole { get; set; }
        public int FingerIndex { get; set; }
        public byte[] TemplateBuffer { get; set; }
        public int TemplateFormat { get; set; }
        public string Version { get; set; }
    }

    public class BasicFPList
    {
        public List<BasicFP> FpList { get; set; } = new List<BasicFP>();
    }
}
