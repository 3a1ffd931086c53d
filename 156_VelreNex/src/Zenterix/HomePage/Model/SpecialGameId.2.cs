/*
 * Declares special game ids: kHotRecommend is 0 and the others are negative.
 */
namespace Zenterix.HomePage.Model
{
    public enum SpecialGameId
    {
        kMySubScribe = -101,
        kHotRecommend = 0,
        kCompetition = -103,
    };
}
