/*
 * Associate-word types numbered 0 to 3, with EAWT_NONE as the zero default.
 */
namespace ZENTERIX
{
	public enum EAssociateWordType
	{
		EAWT_NONE,
		EAWT_PRESENTER,
		EAWT_GAME,
		EAWT_CHANNEL
	}
}
