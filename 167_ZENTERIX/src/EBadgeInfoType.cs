/*
 * Names two int codes for badge-info queries, fixed at zero and one.
 */
namespace ZENTERIX
{
	public enum EBadgeInfoType : int
	{
		/// <summary>
		/// Explicit values keep each code stable if members are reordered.
		/// </summary>
		BADGE_INFO_ALL=0,
		BADGE_INFO_EXCLUDE_EXTERNAL=1
	}
}
