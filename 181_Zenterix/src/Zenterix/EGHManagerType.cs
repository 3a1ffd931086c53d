/*
 * Guild manager ranks, from EGHMT_NONE at 0 up to EGHMT_PRESIDENT at 3.
 */
namespace ZENTERIX
{
    public enum EGHManagerType
    {
        EGHMT_NONE = 0,
        EGHMT_MANAGER = 1,
        EGHMT_VP = 2,
        EGHMT_PRESIDENT = 3,
    }
}
