/*
 * IS_ALL is -1, IS_NOTSTORAGE is 0 and IS_ISSTORAGE is 2, so 1 names no member.
 */
namespace ZENTERIX
{
	public enum EIsStorage
	{
		IS_ALL = -1,
		IS_NOTSTORAGE,
		IS_ISSTORAGE = 2
	}
}
