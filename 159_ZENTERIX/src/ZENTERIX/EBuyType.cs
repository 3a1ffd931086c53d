/*
 * Three buy types numbered 0 to 2, with TWEB as the zero default.
 */
namespace ZENTERIX
{
	public enum EBuyType
	{
		TWEB,
		TTOPIC,
		TCCombine
	}
}
