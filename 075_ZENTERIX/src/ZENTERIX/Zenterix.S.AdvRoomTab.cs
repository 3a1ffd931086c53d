/*
 * Declares ad task business kinds, numbered by implicit increment from UsrBox at 1 to PcTips at 8,
 * and award kinds with explicit codes that have gaps.
 */
using Wup.Jce;

namespace ZENTERIX
{
	///此enum仅供广告自己识别，勿删改枚举值
	internal enum EADTaskBusiness:int
	{
		EADTaskBusiness_UsrBox = 1,
		EADTaskBusiness_UsrLvTask,
		EADTaskBusiness_UsrSign,
		EADTaskBusiness_UsrRename,
		EADTaskBusiness_WebTips,
		EADTaskBusiness_ZenterixGame,
		EADTaskBusiness_PcGameQR,
		EADTaskBusiness_PcTips,
	};

}

namespace PriviZa.WXGame
{
	public enum AwardType
	{
		none = 0, 
		huliang = 4,                    // 虎粮
		sliver = 8,
		point=2001001,                 // 家族积分
		exp=2001002,                    // 家族经验
		hycoin=2001007		   // 小虎币
	};
}
