/*
 * Card duration values: MONTH is 30 and YEAR is 360, twelve times MONTH.
 */
namespace ZENTERIX
{
    public enum ChangeNickCardDatesType
    {
        MONTH = 30,
        YEAR = 360,
    }
}
