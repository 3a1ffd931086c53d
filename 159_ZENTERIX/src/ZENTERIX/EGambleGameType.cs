/*
 * Two game types: EGambleGameType_Player is 0 and EGambleGameType_Admin is 1.
 */
namespace ZENTERIX
{
	public enum EGambleGameType
	{
		EGambleGameType_Player,
		EGambleGameType_Admin
	}
}
