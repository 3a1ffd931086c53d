/*
 * Four delivery targeting modes numbered 0 to 3, the last by uid.
 */
namespace ZENTERIX
{
    public enum DeliverType
    {
        BC_BY_TOPSID = 0,
        BC_BY_SUBSID = 1,
        BC_BY_USERGROUP = 2,
        UC_BY_UID = 3,
    }
}
