/*
 * Decoration app types with explicit, widely spaced values from 100 to 11100, so any new member
 * needs its own explicit value.
 */
namespace ZENTERIX
{
	public enum EDecorationAppType
	{
		kDecorationAppTypeCommon = 100,
		kDecorationAppTypeChannel = 10000,
		kDecorationAppTypeGuildAdmin = 10090,
		kDecorationAppTypeAdmin = 10100,
		kDecorationAppTypeDaiyanClub = 10150,
		kDecorationAppTypeNoble = 10200,
		KDecorationAppTypeGuildVip = 10210,
		kDecorationAppTypeGuard = 10300,
		kDecorationAppTypeFans = 10400,
		kDecorationAppTypeVIP = 10500,
		kDecorationAppTypeUserProfile = 10560,
		kDecorationAppTyperPurpleDiamond = 10600,
		kDecorationAppTypeStamp = 10700,
		KDecorationAppTypeNobleEmoticon = 10800,
		KDecorationAppTypePresenter = 10900,
		KDecorationAppTypeFirstRecharge = 11000,
		kDecorationAppTypeCheckRoom = 11100,
		/// <summary>
		/// This member has no explicit value, so it becomes 11101, one past
		/// kDecorationAppTypeCheckRoom.
		/// </summary>
		kDecorationAppTypeTWatch
	}
}
