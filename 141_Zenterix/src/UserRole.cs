/*
 * User role codes from zero to three, including one for having no session.
 */
namespace ZENTERIX
{
    public enum UserRole : int
    {
        UR_VIEWER = 0,
        UR_PLAYER = 1,
        UR_PRESENTER = 2,
        UR_NOSESSION = 3,
    }
}
