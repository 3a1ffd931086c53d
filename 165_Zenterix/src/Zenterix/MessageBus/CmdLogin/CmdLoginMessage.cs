/*
 * Logout and token request and response messages, where the requests carry callbacks that take an
 * object. Each logout request numbers itself from a counter shared by all instances.
 */
using System;

namespace Zenterix.MessageBus.CmdLogin
{
    public class LoginOutReq
    {
        private static int iCount;

        public int iReqId { get; set; }

        public Action<object> act { get; set; }

        public LoginOutReq()
        {
            // The pre-increment on the static counter gives the first request id 1, the second id
            // 2, and so on for every instance built.
            this.iReqId = ++iCount;
        }
    }

    public class LoginOutRsp
    {
        public int iReqId { get; set; }

        public string sTip { get; set; }

        public LoginOutRsp(int id, string tip)
        {
            this.iReqId = id;
            this.sTip = tip;
        }
    }

    public class TokenRsp
    {
        public string sToken { get; set; } = "";

        public int iType { get; set; }
    }

    public class TokenReq
    {
        public Action<object> act { get; set; }
    }
}
