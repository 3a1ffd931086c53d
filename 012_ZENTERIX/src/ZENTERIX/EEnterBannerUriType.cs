/*
 * Holds a single banner URI code, 1002, named kAccompanyUserEnterRoomCPEffect.
 */
namespace ZENTERIX {
	public enum EEnterBannerUriType
	{
		kAccompanyUserEnterRoomCPEffect = 1002
	}
}
