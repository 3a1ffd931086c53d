/*
 * A callback-based login state query and its reply.
 */
using System;

namespace Zenterix.MessageBus.CmdLogin
{
    public class StateReq
    {
        public Action<object> act { get; set; }
    }

    public class StateRsp
    {
        public bool bLogin { get; set; }

        public long lUid { get; set; }
        public int iTokenType { get; set; }

        public string LoginFrom { get; set; } = "";
        /// <summary>
        /// sToken, unlike the other strings here, has no default and starts null.
        /// </summary>
        public string sToken { get; set; }
        public string sPassport { get; set; } = "";
    }
}
