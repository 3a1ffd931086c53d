/*
 * Guild positions numbered 0 to 3, with EGuildPos_NONE as the zero default.
 */
namespace ZENTERIX
{
	public enum EGuildPos
	{
		EGuildPos_NONE,
		EGuildPos_CDR,
		EGuildPos_VC,
		EGuildPos_Admin
	}
}
