/*
 * Task kinds numbered 0 to 3, with presenter daily tasks at 10.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum UserTaskType
	{
		USERTASKTYPE_NONE,
		USERTASKTYPE_ONCE,
		USERTASKTYPE_DAILY,
		USERTASKTYPE_NOVICE = 3,
		PRESENTERTASKTYPE_DAILY = 10
	}
}
