/*
 * The values 1 and 2 occupy distinct bits, so ORing both together gives 3.
 */
namespace ZENTERIX
{
	public enum ECompatibleFlag
	{
		ECompatibleFlag_PerformanceRequired = 1,
		ECompatibleFlag_Disable = 2
	}
}
