using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdSetting
{
    public class FilterOptionNotice
    {
        public bool FilterVideoEffect { get; set; }
        public bool FilterVideoTV { get; set; }
        public bool FilterGiftEffect { get; set; }
        public bool FilterGift { get; set; }
        public bool FilterEnter { get; set; }
        public bool FilterTV { get; set; }
    }

    public class FilterOptionRsp
    {
        public bool FilterVideoEffect { get; set; }
        public bool FilterVideoTV { get; set; }
    }

    public class FilterOptionReq
    {
        public Action<FilterOptionRsp> act { get; set; }
    }

    public class FilterVideoEffectNotice
    {
        public bool FilterVideoEffect { get; set; }
        public bool FilterTVEffect { get; set; }
    }

    public class BulletScreenFilterKeywordChange
    {
        public List<string> vkeywordList { get; set; } = new List<string>();
    }
}
