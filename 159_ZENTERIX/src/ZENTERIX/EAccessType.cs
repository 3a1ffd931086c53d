/*
 * Two access types: Live_ACCESS_SERVICE is 0 and Live_ACCESS_HTTP is 1.
 */
namespace ZENTERIX
{
	public enum EAccessType
	{
		Live_ACCESS_SERVICE,
		Live_ACCESS_HTTP
	}
}
