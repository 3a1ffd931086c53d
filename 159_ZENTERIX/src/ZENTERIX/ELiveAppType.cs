/*
 * Live_APP_INVALID is 0, so an unset value reads as invalid; Live_APP_MOB_LIVE is 1.
 */
namespace ZENTERIX
{
	public enum ELiveAppType
	{
		Live_APP_INVALID,
		Live_APP_MOB_LIVE
	}
}
