/*
 * A rank id list reply: each entry holds a rank id, entry icon, name and jump URL, a weight and a
 * click jump number. The strings default to one space, not empty.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdPresenter
{
    public class DIYActivityRankIdData
    {
        public long iRankId { get; set; }
        public string sEnterIcon { get; set; } = " ";
        public string sEnterName { get; set; } = " ";
        public string sJumpBrowserUrl { get; set; } = " ";
        public int iWeight { get; set; }
        public int iBtnClickJump { get; set; }
    }

    public class GetDIYActivityRankIdInfoRsp
    {
        public List<DIYActivityRankIdData> rankIdList { get; set; } = new List<DIYActivityRankIdData>();
    }
}
