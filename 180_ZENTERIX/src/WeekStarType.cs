/*
 * Four week-star categories, numbered 0 through 3 in the order they are declared.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum WeekStarType
	{
		CommonWeekStar,
		FaceWeekStar,
		GameStar,
		RecreationStar
	}
}
