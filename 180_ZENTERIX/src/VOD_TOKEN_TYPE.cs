/*
 * Read and write token kinds valued 1 and 2, leaving 0 unnamed.
 */
namespace ZENTERIX
{
	using System.Runtime.CompilerServices;
	
	public enum VOD_TOKEN_TYPE
	{
		VOD_READ = 1,
		VOD_WRITE
	}
}
