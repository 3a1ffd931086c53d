/*
 * Returns a raw byte payload plus a resend flag that starts false.
 */
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class SdkServiceOpRsp
    {
        public List<byte> vData { get; set; }
        public bool bIsClientModuleResend { get; set; } = false;
    }
}
