/*
 * Three position values numbered 0 to 2, with eAdsPosAnywhere as the zero default.
 */
namespace ZENTERIX
{
	public enum ELiveRoomAdvertiseDisplayPosition
	{
		eAdsPosAnywhere,
		eAdsPosTop,
		eAdsPosAppTopRight
	}
}
