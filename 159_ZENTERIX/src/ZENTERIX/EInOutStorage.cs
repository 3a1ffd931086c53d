/*
 * Two values: IOS_IN is 0 and IOS_OUT is 1.
 */
namespace ZENTERIX
{
	public enum EInOutStorage
	{
		IOS_IN,
		IOS_OUT
	}
}
