/*
 * Summary periods: last day is 0, last week is 1 and last month is 2.
 */
namespace ZENTERIX
{
    public enum ELiveSummaryType
    {
        ELST_LASTDAY = 0,
        ELST_LASTWEEK = 1,
        ELST_LASTMONTH = 2,
    }
}
