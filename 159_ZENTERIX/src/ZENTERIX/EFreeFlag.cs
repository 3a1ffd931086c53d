/*
 * Two flags numbered from 1: EFREEFLAG_TX_WANGKA is 1 and EFREEFLAG_AL_BAOKA is 2.
 */
namespace ZENTERIX
{
	public enum EFreeFlag
	{
		EFREEFLAG_TX_WANGKA = 1,
		EFREEFLAG_AL_BAOKA
	}
}
