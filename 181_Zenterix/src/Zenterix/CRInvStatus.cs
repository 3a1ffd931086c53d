/*
 * Invitation states: CRINV_DEFAULT is 0, then accept, reject and finish at 1 to 3.
 */
namespace ZENTERIX
{
    public enum CRInvStatus
    {
        CRINV_DEFAULT = 0,
        CRINV_ACCEPT = 1,
        CRINV_REJECT = 2,
        CRINV_FINISH = 3,
    }
}
