/*
 * Link-mic result codes where LMOK is 0 and codes 1 to 21 run consecutively up to LMPlayingPK.
 */
namespace ZENTERIX
{
	public enum ELinkMicErrCode
	{
		LMOK,
		LMPresenterNotBegin,
		LMPresenterNotAccept,
		LMPresenterNotInWhiteListOrLevel,
		LMPresenterAlreadyLinking,
		LkMPresenterXP,
		LMConfigErr,
		LMPresenterNoAuth,
		LMPresenterNoDX11,
		LMPresenterInReady,
		LMPresenterNotOwner,
		LMStatusErr,
		LMLess2,
		LMHistoryErr,
		LMPresenterNotExist,
		LMPresenterNotInWhiteList,
		LMPresenterNotLevel,
		LMInvitedDeny,
		LMInviteCancle,
		LMMaxLimit,
		LMVersion,
		LMPlayingPK,
		/// <summary>
		/// Explicit values break the sequence here: LMPresenterPending is 42, then LMErr restarts
		/// at 100, so LMOBSERR is 102.
		/// </summary>
		LMPresenterPending = 42,
		LMErr = 100,
		LMPresenterCDNErr,
		LMOBSERR
	}
}
