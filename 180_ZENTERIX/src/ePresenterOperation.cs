/*
 * Presenter on-air and offline operations, valued 1 and 2, with 0 unnamed.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum ePresenterOperation
	{
		PRESENTER_OPERATION_ONAIR = 1,
		PRESENTER_OPERATION_OFFLINE
	}
}
