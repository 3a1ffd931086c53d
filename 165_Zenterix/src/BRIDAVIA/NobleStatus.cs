/*
 * Four noble states, valued 1 to 4 because the first is set to 1.
 */
namespace BRIDAVIA
{
	public enum NobleStatus
	{
		ISNOT_NOBLE = 1,

		IS_NOBLE,

		LESS_DAY_NOBLE,

		PROTECT_NOBLE
	}
}
