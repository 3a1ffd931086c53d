/*
 * Two show roles valued 1 and 2, so a default of 0 matches neither.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum XKShowRole
	{
		E_Emcee = 1,
		E_Normal
	}
}
