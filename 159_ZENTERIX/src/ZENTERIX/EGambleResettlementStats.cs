/*
 * Six resettlement states numbered 0 to 5, with kResettlementAvailable as the zero default.
 */
namespace ZENTERIX
{
	public enum EGambleResettlementStats
	{
		kResettlementAvailable,
		kResettlementFinish,
		kResettlementForbid,
		kResettlementTDing,
		kResettlementGetbacking,
		kResettlementGetbackOK
	}
}
