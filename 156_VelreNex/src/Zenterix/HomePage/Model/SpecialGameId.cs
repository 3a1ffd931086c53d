/*
 * Special game ids: -101 subscriptions, 0 hot recommendations, -103 competitions.
 */
using System.Text.Json;

namespace Zenterix.HomePage.Model
{
    public enum SpecialGameId
    {
        kMySubScribe = -101, // 我的订阅/关注
        kHotRecommend = 0, // 首页热门推荐
        kCompetition = -103,// 赛事
    }
}
