/*
 * User in, out and move operations valued 1 to 3, with 0 unnamed.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum eUserOperation
	{
		USER_IN = 1,
		USER_OUT,
		USER_MOVE
	}
}
