/*
 * Describes one mini-game card and encodes it as a Jce struct at tags 0 to 10, in declaration
 * order. The card holds ids, a landing URL, config, ad reporting fields and two string maps.
 * CrossGetGameReq nests it at tag 2, so a change to these tags changes that message too.
 */
using System.Collections.Generic;

namespace ShareGameCenterMsg
{
    // 跨客户端游戏列表信息
    public class MiniGameInfo : global::Wup.Jce.JceStruct
    {
        // 游戏id，如微信小游戏的appid
        public string Id { get; set; } = "";

        // 着陆页，即点击小游戏卡片跳转的目标链接
        public string LandingUrl { get; set; } = "";

        // 游戏管理`gmconf`
        public string SdkConf { get; set; } = "";

        /// <summary>
        /// Null until set, like MpContext; both maps are read with their current value as fallback.
        /// </summary>
        public Dictionary<string, string>? Extra { get; set; }

        //是否为广告
        public bool IsAd { get; set; }

        // 用于广告上报的trackId
        public string TraceId { get; set; } = "";

        // 广告的创意模板，上报需要这个id
        public int TemplateId { get; set; }

        // 广告的creativeid，上报需要这个id
        public long ElementId { get; set; }

        // 用于标记一组游戏卡的索引，比如游戏中心的一组推荐的卡片依次为：序号(1)抢滩登陆，序号(2)三国突袭
        public string Index { get; set; } = "";

        // 小游戏id用于判断小游戏图标跳转
        public string MiniGameId { get; set; } = "";

        // 小游戏生态跳转到其他小游戏的场景参数
        public Dictionary<string, string>? MpContext { get; set; }

        /// <summary>
        /// Reads tags 0 to 10 with the required flag off. For example, a stream without tag 7
        /// leaves ElementId at 0 on a new object.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream ins)
        {
            this.Id = ins.Read(this.Id, 0, false);
            this.LandingUrl = ins.Read(this.LandingUrl, 1, false);
            this.SdkConf = ins.Read(this.SdkConf, 2, false);
            this.Extra = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(this.Extra, 3, false);
            this.IsAd = ins.Read(this.IsAd, 4, false);
            this.TraceId = ins.Read(this.TraceId, 5, false);
            this.TemplateId = ins.Read(this.TemplateId, 6, false);
            // ElementId is held as a long, while TemplateId at tag 6 is a 32-bit int.
            this.ElementId = ins.Read(this.ElementId, 7, false);
            this.Index = ins.Read(this.Index, 8, false);
            this.MiniGameId = ins.Read(this.MiniGameId, 9, false);
            this.MpContext = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(this.MpContext, 10, 
                false);
        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream ous)
        {
            ous.Write(this.Id, 0, true);
            ous.Write(this.LandingUrl, 1, true);
            ous.Write(this.SdkConf, 2, true);
            // The maps are cast to IDictionary so that the map overload of Write is chosen.
            ous.Write((System.Collections.IDictionary)this.Extra, 3);
            ous.Write(this.IsAd, 4);
            ous.Write(this.TraceId, 5, true);
            ous.Write(this.TemplateId, 6);
            ous.Write(this.ElementId, 7);
            ous.Write(this.Index, 8, true);
            ous.Write(this.MiniGameId, 9, true);
            ous.Write((System.Collections.IDictionary)this.MpContext, 10);
        }
    }
}
