/*
 * Finger and admin-rights codes. Left fingers run 1 to 5 from thumb to little finger and right
 * fingers 6 to 10; UserRights gives FullAdmin 2 and LimitedDatabaseAdmin 3.
 */
namespace dradavo.Desktop.FingerScanner.BLL.PushPull.Template
{
    public enum FingerTypes
    {
        Right_thumb = 6,
        Right_index_finger = 7,
        Right_middle_finger = 8,
        Right_ring_finger = 9,
        Right_little_finger = 10,
        Left_thumb = 1,
        Left_index_finger = 2,
        Left_middle_finger = 3,
        Left_ring_finger = 4,
        Left_little_finger = 5,
    }

    public enum UserRights
    {
        Error = -1,
        NoAdminRights = 0,
        DatabaseAdmin = 1,
        LimitedDatabaseAdmin = 3,
        FullAdmin = 2,
    }
}
