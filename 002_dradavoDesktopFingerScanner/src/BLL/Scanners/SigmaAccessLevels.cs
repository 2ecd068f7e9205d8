/*
 * Maps numeric access levels to display names; each call builds a new dictionary, so callers can
 * change theirs freely.
 */
using System.Collections.Generic;
namespace dradavo.Desktop.FingerScanner.BLL.Scanners
{
    public static class SigmaAccessLevels
    {
        public static Dictionary<int, string> Get()
        {
            Dictionary<int, string> levels = new Dictionary<int, string>();
            levels.Add(2, "Full Admin");
            levels.Add(1, "Database Admin");
            levels.Add(3, "Limited Database Admin");
            levels.Add(0, "No Admin rights");
            return levels;
        }
    }
}
