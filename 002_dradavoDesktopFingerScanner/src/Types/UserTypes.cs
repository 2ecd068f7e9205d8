/*
 * Names user ID kinds and admin levels in one enum.
 */
namespace dradavo.Desktop.FingerScanner.Types
{
    public enum UserTypes
    {
        UserId = 0,
        VStationEnrollId = 1,
        None = -1,
        /// <summary>
        /// Equals UserId's value, 0.
        /// </summary>
        NoAdminRights = 0,
        DatabaseAdmin = 1,
        FullAdmin = 2
    }
}
