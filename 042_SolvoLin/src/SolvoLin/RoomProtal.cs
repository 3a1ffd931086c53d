
/*
 * Defines plain integer enumerations for room, user, task, VOD token and presenter states. None of
 * them has behaviour, and each member takes C#'s implicit numbering unless a value is set.
 */
namespace SolvoLin
{
	public enum TreasureType
	{
		TreasureType_Null,
		TreasureType_ChangBaoTu,
		TreasureType_ShuiJun,
		TreasureType_BankNoteGun,
		TreasureType_SpaceShuttle,
		TreasureType_EnergyBox
	}

	public enum UserLocationType
	{
		USER_LOC_NONE,
		USER_LOC_GPS,
		USER_LOC_CITY,
		USER_LOC_IP
	}

	public enum UserRole
	{
		UR_VIEWER,
		UR_PLAYER,
		UR_PRESENTER,
		UR_NOSESSION
	}

	public enum UserTaskPrizeType
	{
		USERTASKPRIZE_EXPR = 1
	}

	public enum UserTaskProgressMode
	{
		USERTASKMODE_NONE,
		USERTASKMODE_ONE,
		USERTASKMODE_AND_SET,
		/// <summary>
		/// Setting 4 skips 3, so AND_MAP becomes 5 and MAX becomes 6; no member has the value 3.
		/// </summary>
		USERTASKMODE_OR_MAP = 4,
		USERTASKMODE_AND_MAP,
		USERTASKMODE_MAX
	}

	public enum UserTaskType
	{
		USERTASKTYPE_NONE,
		USERTASKTYPE_ONCE,
		USERTASKTYPE_DAILY,
		USERTASKTYPE_NOVICE,
		PRESENTERTASKTYPE_DAILY = 10
	}

	public enum VOD_TOKEN_TYPE
	{
		VOD_READ = 1,
		VOD_WRITE
	}

	public enum VipType
	{
		/// <summary>
		/// The values are distinct powers of two (1, 2, 4, 8), so each member occupies its own bit.
		/// </summary>
		kNoble = 1,
		kGuard,
		kFans = 4,
		kGuildVip = 8
	}

	public enum WeekStarType
	{
		CommonWeekStar,
		FaceWeekStar,
		GameStar,
		RecreationStar
	}

	public enum XKShowRole
	{
		E_Emcee = 1,
		E_Normal
	}

	public enum ePresenterOperation
	{
		PRESENTER_OPERATION_ONAIR = 1,
		PRESENTER_OPERATION_OFFLINE
	}

	public enum eUserOperation
	{
		USER_IN = 1,
		USER_OUT,
		USER_MOVE
	}
}
