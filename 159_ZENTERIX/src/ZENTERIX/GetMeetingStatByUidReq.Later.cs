using System.Collections.Generic;

namespace ZENTERIX
{
    // The later request's fields that the Module generation's WatchVM sets (the meeting module
    // key, the host and the kinds of state asked for, E_MEETING_STAT_TYPE). No file gives their
    // tags: they follow the given ones (3 to 5) in the order the caller sets them.
    public sealed partial class GetMeetingStatByUidReq
    {
        public int iModuleKey { get; set; }

        public long lHostUid { get; set; }

        public List<int> vType { get; set; }
    }
}
