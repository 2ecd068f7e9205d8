using dradavo.Desktop.FingerScanner.BLL.Abstract;
using dradavo.Desktop.FingerScanner.BLL.Common;

namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    public static class Factory
    {
        /// <summary>
        /// Mock and M4G get their own scanners; every other model (MA5G, 2G) is a 5G terminal.
        /// </summary>
        public static Scanner GetScannerInstance(string model)
        {
            if (model == ScannerType.Mock.ToString())
                return new ScannerMock();
            if (model == ScannerType.M4G.ToString())
                return new Scanner4G();
            return new Scanner5G();
        }
    }
}
