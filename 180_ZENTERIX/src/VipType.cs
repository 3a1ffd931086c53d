/*
 * Each value is a separate bit (1, 2, 4, 8), so kinds can be OR-combined.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum VipType
	{
		kNoble = 1,
		kGuard = 2,
		kFans = 4,
		kGuildVip = 8
	}
}
