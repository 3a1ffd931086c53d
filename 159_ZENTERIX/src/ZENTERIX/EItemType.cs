/*
 * Item ids start at 800001 with HUYABI, so RESIGNCARD is 800002 and EXP is 800003.
 */
namespace ZENTERIX
{
	public enum EItemType
	{
		HUYABI = 800001,
		RESIGNCARD,
		EXP
	}
}
