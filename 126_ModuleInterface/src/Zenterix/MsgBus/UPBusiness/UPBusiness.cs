/*
 * Defines plain message payloads that each carry a callback for the reply: one hands back a WPF
 * Visual, one a list of gift configurations, and one sends an item id and count and is answered
 * with a bool.
 */
using BelvaTra;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using BelvaTra.Net;
using Newtonsoft.Json;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using System.Windows.Media;

namespace Zenterix.MsgBus.UPBusiness
{
    public class GetPropertyControl
    {
        public Action<System.Windows.Media.Visual> act { get; set; }
    }

    public class ReqPropList
    {
        public Action<List<GiftConfig>> act { get; set; }

        public class GiftConfig
        {
            public int giftId { get; set; }
            public string giftName { get; set; }
            public string giftLogo { get; set; }
            public string giftGif { get; set; }
            /// <summary>
            /// Each gift carries three independent integer prices, one per currency field.
            /// </summary>
            public int giftPriceZenterix { get; set; }
            public int giftPriceGreenBean { get; set; }
            public int giftPriceWhiteBean { get; set; }
        }
    }

    public class ReqSendProperty
    {
        public int ItemId { get; set; }
        public int ItemCount { get; set; }
        public Action<bool> Act { get; set; }
    }
}
