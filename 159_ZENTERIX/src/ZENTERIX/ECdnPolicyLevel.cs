/*
 * Two policy levels: ECdnPolicyLevel_Schedule is 0 and ECdnPolicyLevel_Force is 1.
 */
namespace ZENTERIX
{
	public enum ECdnPolicyLevel
	{
		ECdnPolicyLevel_Schedule,
		ECdnPolicyLevel_Force
	}
}
