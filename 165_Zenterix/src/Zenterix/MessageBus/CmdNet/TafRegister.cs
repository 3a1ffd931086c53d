/*
 * Describes one register or deregister call, chosen by bRegister, with channel ids, group id and
 * type, game id, anchor flag and a trace source string. One subclass adds a global group name; the
 * empty HomePageTafRegister differs only by its type.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdNet
{
    public class TafRegister
    {
        public long lTid { get; set; }

        public long lSid { get; set; }

        public long lUid { get; set; }

        public long lPid { get; set; }

        /// <summary>
        /// 群ID
        /// </summary>
        public long lGroupId { get; set; }

        /// <summary>
        /// 群TYPE
        /// </summary>
        public long lGroupType { get; set; }

        //反注册原因 1-主动 0-被动
        public int iDeRegisterType { get; set; }

        /// <summary>
        /// 0-大厅的subscribe消息 1-Home 触发的 2-小助手触发 - default 2
        /// </summary>
        public string sTraceSource { get; set; } = "";

        public int iGameId { get; set; }
        public bool bRegister { get; set; }
        public bool bAnchor { get; set; }

        /// <summary>
        /// Holds group ids as strings and starts null, apart from the numeric lGroupId.
        /// </summary>
        public List<string> vGroupId { get; set; }
    }

    public class TafGlobalCommonRegister : TafRegister
    {
        public string sGlobalGroupName { get; set; } = "";
    }

    public class HomePageTafRegister : TafRegister
    {
    }
}
