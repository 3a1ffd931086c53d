
/*
 * Bet currency type and gamble round states, Playing 1 through Close 4.
 */
namespace Zenterix.RoomExtra.GambleView.Model
{
	public enum BetType
		{
			BETTYPE_SILVERBEAN = 1
		}

	public enum GambleStateValue
	{
		Playing = 1,
		Suspend = 2,
		End = 3,
		Close = 4
	}
}
