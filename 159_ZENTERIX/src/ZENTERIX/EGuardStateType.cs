namespace ZENTERIX
{
	public enum EGuardStateType
	{
		/// <summary>
		/// No privilege is 0, so an unset state reads as having none.
		/// </summary>
		E_NO_PRIVILEGE,
		E_GUARD_PRIVILEGE,
		E_HIGH_GUARD_PRIVILEGE
	}
}
