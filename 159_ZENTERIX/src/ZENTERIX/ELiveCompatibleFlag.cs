/*
 * Flags from 1 to 16, each occupying one bit, so they combine with bitwise OR.
 */
namespace ZENTERIX
{
	public enum ELiveCompatibleFlag
	{
		ELiveCompatibleFlag_360 = 1,
		ELiveCompatibleFlag_3D = 2,
		ELiveCompatibleFlag_3D_TOPBOTTOM = 4,
		ELiveCompatibleFlag_FLAC_SUPPORT = 8,
		ELiveCompatibleFlag_BEGINTIMEBACK = 16
	}
}
