/*
 * Gamble state filter; -1 queries all, 0 to 2 are specific states.
 */
namespace ZENTERIX
{
    public enum EMatchGambleState {
        MGS_QUERYALL = -1, 
    	MGS_DEFAULT = 0, 
    	MGS_ONLINE = 1, 
    	MGS_OFFLINE = 2 
    };
}
