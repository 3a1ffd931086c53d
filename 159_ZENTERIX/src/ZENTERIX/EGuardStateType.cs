namespace ZENTERIX
{
	public enum EGuardStateType
	{
		/// <summary>
		/// No privilege is 0, so an unset state reads as having none.
		/// </summary>
		E_NO_PRIVILEGE,
		E_GUARD_PRIVILEGE,
		E_HIGH_GUARD_PRIVILEGE,
		// The radio room's pay-guard window (JiaoYouRoom) names no privilege so.
		E_NO_GUARD = E_NO_PRIVILEGE
	}
}
