/*
 * MALE is 0 and FEMALE is 1, so an unset value reads as MALE.
 */
namespace ZENTERIX
{
	public enum EGender
	{
		MALE,
		FEMALE
	}
}
