/*
 * A request carrying a typed callback and the reply it receives: one auto-login flag.
 */
using System;

namespace Zenterix.MessageBus.CmdLogin
{
    public class IsAutoLoginRsp
    {
        //是否自动登录
        public bool bIsAutoLogin { get; set; }
    }

    public class IsAutoLoginReq
    {
        //回调函数
        public Action<IsAutoLoginRsp> act { get; set; }
    }
}
