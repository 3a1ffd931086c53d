/*
 * VIP list request whose callback takes a list of VipInfo entries, each with a nickname, an avatar
 * URL, an integer noble level and a noble name.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    /// <summary>
    /// 请求vip列表
    /// </summary>
    public class ReqVipList
    {
        public Action<List<VipInfo>> act {get;set;}
        public class VipInfo
        {
            public string userNick { get; set; }
            public string userAvatarUrl { get; set; }
            public int nobleLevel { get; set; }
            public string nobleName { get; set; }
        }
    }
}
