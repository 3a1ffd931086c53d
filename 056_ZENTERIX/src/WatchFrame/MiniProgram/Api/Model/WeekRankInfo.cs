/*
 * Rank entry with a nick, avatar URL and score, plus MakeTestData, which builds a fixed sample
 * list.
 */
using System.Collections;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class WeekRankInfo
    {
        public string userNick { get; set; }

        public string userAvatarUrl { get; set; }

        public long score { get; set; }

        public static ArrayList MakeTestData()
        {
            var list = new ArrayList();
            // Builds ten entries with i from 0 to 9: each nick and avatar ends in "-i", and the
            // scores run from 34330 to 34339.
            for (var i = 0; i < 10; i++)
            {
                var weekRankInfo = new WeekRankInfo
                {
                    userNick = $"sssss-{i}",
                    userAvatarUrl = $"dddddd-{i}",
                    score = (long)(34330 + i)
                };
                list.Add(weekRankInfo);
            }
            return list;
        }
    }
}
