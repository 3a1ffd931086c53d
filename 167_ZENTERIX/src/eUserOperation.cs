/*
 * Names three user operation codes, 1 to 3; the default value zero matches none.
 */
namespace ZENTERIX
{
    public enum eUserOperation
    {
        USER_IN = 1,
        USER_OUT = 2,
        USER_MOVE = 3,
    }
}
