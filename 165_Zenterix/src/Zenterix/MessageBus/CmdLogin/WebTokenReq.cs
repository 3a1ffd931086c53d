/*
 * Two callback requests with their replies: one for a web token, one for a token URL sent with a
 * BaseUrl. Both callbacks take object rather than the reply type.
 */
using System;

namespace Zenterix.MessageBus.CmdLogin
{
    public class WebTokenRsp
    {
        //WebToken
        public string WebToken = "";
    }

    public class WebTokenReq
    {
        public Action<object> act { get; set; }
    }

    public class WebTokenUrlRsp
    {
        //WebTokenUrl
        public string WebTokenUrl = "";
    }

    public class WebTokenUrlReq
    {
        public Action<object> act { get; set; }
        public string BaseUrl = "";
    }
}
