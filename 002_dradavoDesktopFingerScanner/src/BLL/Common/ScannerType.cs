/*
 * Enumerates scanner kinds, with None as the zero default value.
 */
namespace dradavo.Desktop.FingerScanner.BLL.Common
{
     public enum ScannerType
    {
        M4G = 1,
        MA5G = 2,
        Mock = 3,
        None = 0,
    }
}
