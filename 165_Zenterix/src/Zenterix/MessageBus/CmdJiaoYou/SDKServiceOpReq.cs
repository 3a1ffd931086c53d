/*
 * Wraps one raw byte payload; vData starts null until assigned.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdJiaoYou
{
    /// <summary>
    /// 代理HTML或Flash请求
    /// </summary>
    public class SdkServiceOpReq
    {
        public List<byte> vData { get; set; }
    }
}
