/*
 * Pairs one access-control Record with the list of BioData fingerprints that go with it.
 */
using Morpho.MorphoAccess.Maci;
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.Model
{
    public class MARecordModel
    {
        public Record UserData { get; set; }
        public List<BioData> Fingerprints { get; set; }
    }
}
