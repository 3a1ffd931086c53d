/*
 * Carries a sign switch flag and a list of uids; the list starts null.
 */
using System;

namespace Zenterix.MessageBus.CmdNet
{
    /// <summary>
    /// 服务器调度信息更改
    /// </summary>
    public class SignRegConfigNotice
    {
        public bool NewSignSwitch { get; set; }
        public System.Collections.Generic.List<Int64> NewSignPUid { get; set; }
    }
}
