/*
 * Badge name and a rank list; rank is an untyped ArrayList, so it accepts RankingInfo or any other
 * object.
 */
using System.Collections;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class FansRankInfo
    {
        public string badgeName { get; set; } = "";

        public ArrayList rank { get; set; } = new ArrayList();

        public class RankingInfo
        {
            public string userNick { get; set; }

            public string userAvatarUrl { get; set; }

            public long score { get; set; }

            public int fansLevel { get; set; }
        }
    }
}
