/*
 * Two values: IOF_IN is 0 and IOF_OUT is 1.
 */
namespace ZENTERIX
{
	public enum EInOutOfficial
	{
		IOF_IN,
		IOF_OUT
	}
}
