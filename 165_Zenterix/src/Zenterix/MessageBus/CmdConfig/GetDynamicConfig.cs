/*
 * Dynamic config command, derived from EventArgs, carrying three long IDs, lTid, lSid and lUid,
 * all auto-properties that default to zero.
 */
using System;

namespace  Zenterix.MessageBus.CmdConfig
{
    /// <summary>
    /// 获取动态配置命令
    /// </summary>
    public class GetDynamicConfig : EventArgs
    {
        //友盟tag
        public long lTid
        {
            get;
            set;
        }
        //友盟子ID,邀请码
        public long lSid
        {
            get;
            set;
        }
        public long lUid
        {
            get;
            set;
        }
    }

}
