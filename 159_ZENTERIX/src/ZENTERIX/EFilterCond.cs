/*
 * Filter conditions numbered 1 to 6; E_ALL is 1, so zero names no member.
 */
namespace ZENTERIX
{
	public enum EFilterCond
	{
		E_ALL = 1,
		E_SOMECHANNEL,
		E_HOT,
		E_GAMEID,
		E_GAMETYPE,
		E_RECTYPE
	}
}
