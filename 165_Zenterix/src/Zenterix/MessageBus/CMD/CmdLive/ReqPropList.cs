/*
 * Prop list request: its callback takes a list of GiftConfig entries, each with an ID, name, logo
 * and GIF strings, and three integer prices kept in separate currency fields.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CMD.CmdLive
{
    /// <summary>
    /// 请求 道具列表
    /// </summary>
    public class ReqPropList
    {
        public Action<List<GiftConfig>> act { get; set; }
        public class GiftConfig
        {
            public int giftId {get;set;}
            public string giftName {get;set;}
            public string giftLogo {get;set;}
            public string giftGif {get;set;}
            public int giftPriceZenterix {get;set;}
            public int giftPriceGreenBean {get;set;}
            public int giftPriceWhiteBean {get;set;}
        }

    }
}
