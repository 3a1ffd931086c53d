/*
 * Club user types numbered 7 to 10, running from EDCUT_HEADER down to EDCUT_NORMAL_USER.
 */
namespace ZENTERIX
{
	public enum EDaiyanClubUserType
	{
		EDCUT_HEADER = 7,
		EDCUT_VICE_HEADER,
		EDCUT_NORMAL_MEMBER,
		EDCUT_NORMAL_USER
	}
}
