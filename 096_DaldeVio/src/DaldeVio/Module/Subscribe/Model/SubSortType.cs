/*
 * Two sort orders, where SortByPopularity is 0 and so is the default.
 */
namespace DaldeVio.Module.Subscribe.Model
{
	public enum SubSortType
	{
		SortByPopularity,
		SortByWatchTime
	}
}
