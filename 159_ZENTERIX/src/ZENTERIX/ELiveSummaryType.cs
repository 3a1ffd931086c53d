/*
 * Three summary types: ELST_LASTDAY is 0, ELST_LASTWEEK is 1 and ELST_LASTMONTH is 2.
 */
namespace ZENTERIX
{
	public enum ELiveSummaryType
	{
		ELST_LASTDAY,
		ELST_LASTWEEK,
		ELST_LASTMONTH
	}
}
