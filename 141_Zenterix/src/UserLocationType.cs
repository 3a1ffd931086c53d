/*
 * Sources of a user's location as int codes, where zero means none.
 */
namespace ZENTERIX
{
    public enum UserLocationType : int
    {
        USER_LOC_NONE = 0,
        USER_LOC_GPS = 1,
        USER_LOC_CITY = 2,
        USER_LOC_IP = 3,
    }
}
