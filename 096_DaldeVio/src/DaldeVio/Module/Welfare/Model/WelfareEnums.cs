/*
 * Live box welfare enums: award kinds, business types, page sources and modules, mixed task kinds,
 * box status and style, and user level task types. Several use explicit numbers with gaps, so
 * values are not contiguous. An int cast from outside these ranges can match no member.
 */
namespace DaldeVio.Module.Welfare.Model
{
	public enum ELiveBoxAwardType
	{
		ELIVE_BOX_AWARD_TIGER_FOOD = 4,
		ELIVE_BOX_AWARD_SILVER_BEAN = 8,
		ELIVE_BOX_AWARD_POINT = 2001001,
		ELIVE_BOX_AWARD_EXP = 2001002
	}
	public enum ELiveBoxBizType
	{
		ELIVE_BOX_BIZ_NORMAL,
		ELIVE_BOX_BIZ_FANSGROUP = 101,
		/// <summary>
		/// Implicit numbering continues from 101, so ADVIDEO is 102 and USERSIGN is 106.
		/// </summary>
		ELIVE_BOX_BIZ_ADVIDEO,
		ELIVE_BOX_BIZ_GAMERELEASE,
		ELIVE_BOX_BIZ_GAMEWELFARE,
		ELIVE_BOX_BIZ_EVERYHOUR_POINT,
		ELIVE_BOX_BIZ_USERSIGN,
		ELIVE_BOX_BIZ_MATCH_LPL = 201,
		/// <summary>
		/// Numbering continues from 201, so DOTA is 202 and LCK is 206.
		/// </summary>
		ELIVE_BOX_BIZ_MATCH_DOTA,
		ELIVE_BOX_BIZ_MATCH_KPL,
		ELIVE_BOX_BIZ_MATCH_CSGO,
		ELIVE_BOX_BIZ_MATCH_PUBG,
		ELIVE_BOX_BIZ_MATCH_LCK
	}
	public enum ELiveBoxMixedTaskType
	{
		ELIVE_BOX_MIXED_USER_LEVEL_TASK,
		ELIVE_BOX_MIXED_BOX_INFO
	}
	public enum ELiveBoxPageFromType
	{
		ELIVE_BOX_PAGE_FROM_PC_LIVEROOM = 6,
		ELIVE_BOX_PAGE_FROM_PC_TASKCENTER_HOVER = 9
	}
	public enum ELiveBoxPageModuleType
	{
		ELIVE_BOX_PAGE_MODULE_ONBOARDING = 1,
		/// <summary>
		/// Numbering counts up from 1, so PANNEL is 2 and MIXED_TASK is 11, and 0 has no name.
		/// </summary>
		ELIVE_BOX_PAGE_MODULE_PANNEL,
		ELIVE_BOX_PAGE_MODULE_BANNER,
		ELIVE_BOX_PAGE_MODULE_CARD,
		ELIVE_BOX_PAGE_MODULE_TASK,
		ELIVE_BOX_PAGE_MODULE_REVENUE_PRIZE_PANEL,
		ELIVE_BOX_PAGE_MODULE_REVENUE_TIMING_BOX,
		ELIVE_BOX_PAGE_MODULE_REVENUE_TASK,
		ELIVE_BOX_PAGE_MODULE_POINT_MALL,
		ELIVE_BOX_PAGE_MODULE_GROWTH_TIMING_BOX,
		ELIVE_BOX_PAGE_MODULE_MIXED_TASK
	}
	public enum ELiveBoxStatus
	{
		ELIVE_BOX_TIMING,
		ELIVE_BOX_FINISHED,
		ELIVE_BOX_RECEIVED,
		ELIVE_BOX_FAILED
	}
	public enum ELiveBoxStyle
	{
		E_LIVE_BOX_STYLE_NONE,
		ELIVE_BOX_STYLE_TIME,
		ELIVE_BOX_STYLE_AWARD,
		ELIVE_BOX_STYLE_RECEIVED
	}
	public enum UserLevelTaskType
	{
		/// <summary>
		/// Values start at 2, so a default 0 names no task type.
		/// </summary>
		USERLEVELTASKTYPE_DAILY = 2,
		USERLEVELTASKTYPE_NOVICE = 3,
		USERLEVELTASKTYPE_LIMIT = 4,
		USERLEVELTASKTYPE_NEWDAILY = 5,
		USERLEVELTASKTYPE_SLOTAD = 6
	}
}
