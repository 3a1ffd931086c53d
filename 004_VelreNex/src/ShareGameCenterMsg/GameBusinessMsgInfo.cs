/*
 * Holds the payload of a game business message: where it came from, the app's game model, optional
 * button styling, a button style enum and mini-game ad data. The file also holds MiniGameInfo, the
 * mini-game and ad descriptor that CrossGetGameReq also nests. Both classes put each field under a
 * fixed JCE tag and read every tag as not required, so a sender may leave fields out.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    public class GameBusinessMsgInfo : JceStruct
    {
        /// <summary>
        /// 发送源
        /// </summary>
        public GameSource InfoSource { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public GameManageModel AppGameInfo { get; set; }
        
        public MiniGameInfo MiniGameAdInfo { get; set; }

        /// <summary>
        /// 额外的配置信息，用于APP本地自行下发配置//这里的逻辑不能改，app更新后从传过来的配置中拿配置
        /// </summary>
        public GameButtonInfo ButtonInfo { get; set; }

        /// <summary>
        /// A new message carries GBtnStyle_BorderBg at tag 3 unless the caller sets another style.
        /// </summary>
        public GBtnStyle BtnStyle { get; set; } = GBtnStyle.GBtnStyle_BorderBg;

        public override void ReadFrom(JceInputStream ins)
        {
            // The enums InfoSource and BtnStyle travel as ints, so their numeric values are part
            // of the wire format.
            InfoSource = (GameSource)ins.Read((int)InfoSource, 0, false);
            AppGameInfo = (GameManageModel)ins.Read<GameManageModel>(AppGameInfo, 1, false);
            ButtonInfo = (GameButtonInfo)ins.Read<GameButtonInfo>(ButtonInfo, 2, false);
            BtnStyle = (GBtnStyle)ins.Read((int)BtnStyle, 3, false);
            // MiniGameAdInfo is declared second but uses tag 4, the highest one, because the tag
            // decides its place on the wire and not the property order, so a new field must take
            // tag 5 or above.
            MiniGameAdInfo = (MiniGameInfo)ins.Read<MiniGameInfo>(MiniGameAdInfo, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((int)InfoSource, 0);
            ous.Write(AppGameInfo, 1);
            ous.Write(ButtonInfo, 2);
            ous.Write((int)BtnStyle, 3);
            ous.Write(MiniGameAdInfo, 4);
        }
    }

    public class MiniGameInfo : JceStruct
    {
        /// <summary>
        /// -图片跳转、脚本跳转
        ///landing_url：thirdparty_h5(三方H5）
        ///landing_url：zenterix_native(hotSpot一级导流页）
        ///landing_url：ms_quick_app（microsoft快应用）
        /// </summary>
        public string Id { get; set; } = "";

        public string LandingUrl { get; set; } = "";

        public string SdkConf { get; set; } = "";
        
        /// <summary>
        /// Extra has no initializer and so starts as null, unlike the string fields, which start
        /// empty.
        /// </summary>
        public Dictionary<string, string> Extra { get; set; }

        public bool IsAd { get; set; } = false;

        public string TraceId { get; set; } = "";

        public int TemplateId { get; set; } = 0;
        
        public long ElementId { get; set; } = 0;

        public string Index { get; set; } = "";

        public string MiniGameId { get; set; } = "";
        
        public Dictionary<string, string> MpContext { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Here tags 0 to 10 follow the declaration order one for one.
            Id = ins.Read(Id, 0, false);
            LandingUrl = ins.Read(LandingUrl, 1, false);
            SdkConf = ins.Read(SdkConf, 2, false);
            Extra = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(Extra, 3, false);
            IsAd = ins.Read(IsAd, 4, false);
            TraceId = ins.Read(TraceId, 5, false);
            TemplateId = ins.Read(TemplateId, 6, false);
            ElementId = ins.Read(ElementId, 7, false);
            Index = ins.Read(Index, 8, false);
            MiniGameId = ins.Read(MiniGameId, 9, false);
            MpContext = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(MpContext, 10, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // Every string is written with the extra true argument, while maps, bools and numbers
            // are written without it.
            ous.Write(Id, 0, true);
            ous.Write(LandingUrl, 1, true);
            ous.Write(SdkConf, 2, true);
            ous.Write(Extra, 3);
            ous.Write(IsAd, 4);
            ous.Write(TraceId, 5, true);
            ous.Write(TemplateId, 6);
            ous.Write(ElementId, 7);
            ous.Write(Index, 8, true);
            ous.Write(MiniGameId, 9, true);
            // MpContext, like Extra, is a string-to-string map that starts as null, and it is
            // written last at tag 10.
            ous.Write(MpContext, 10);
        }
    }
}
