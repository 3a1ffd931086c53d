/*
 * MONTH and YEAR carry explicit values 30 and 360, so casting either member gives that number.
 */
namespace ZENTERIX
{
	public enum ChangeNickCardDatesType
	{
		MONTH = 30,
		YEAR = 360
	}
}
