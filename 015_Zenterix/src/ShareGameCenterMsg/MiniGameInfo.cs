/*
 * Holds one mini-game ad record: ad and mini-game ids, a landing URL, SDK config, trace and
 * template data, a position and two string maps. It is nested inside AddMiniGameToPlay,
 * CrossGetGameReq and GameBusinessMsgInfo, and its eleven fields use tags 0 to 10 in declaration
 * order in both methods.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    public class MiniGameInfo : JceStruct
    {
        public string advId { get; set; } = "";
        public string landingUrl { get; set; } = "";
        public string sdkConfig { get; set; } = "";
        /// <summary>
        /// extra and mpContext start null, while the string fields start empty.
        /// </summary>
        public Dictionary<string, string> extra { get; set; }
        /// <summary>
        /// A new instance reads tag 4 with false as the fallback.
        /// </summary>
        public bool isWash { get; set; }
        public string traceId { get; set; } = "";
        public int templateId { get; set; }
        /// <summary>
        /// A 64-bit value, written with the long overload at tag 7.
        /// </summary>
        public long elementId { get; set; }
        public string indexPos { get; set; } = "";
        public string miniGameId { get; set; } = "";
        public Dictionary<string, string> mpContext { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.advId = ins.Read(this.advId, 0, false);
            this.landingUrl = ins.Read(this.landingUrl, 1, false);
            this.sdkConfig = ins.Read(this.sdkConfig, 2, false);
            this.extra = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(this.extra, 3, false);
            this.isWash = ins.Read(this.isWash, 4, false);
            this.traceId = ins.Read(this.traceId, 5, false);
            this.templateId = ins.Read(this.templateId, 6, false);
            this.elementId = ins.Read(this.elementId, 7, false);
            this.indexPos = ins.Read(this.indexPos, 8, false);
            this.miniGameId = ins.Read(this.miniGameId, 9, false);
            this.mpContext = (Dictionary<string, string>)ins.Read<Dictionary<string, string>>(this.mpContext, 10, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.advId, 0, true);
            ous.Write(this.landingUrl, 1, true);
            ous.Write(this.sdkConfig, 2, true);
            ous.Write(this.extra, 3);
            ous.Write(this.isWash, 4);
            ous.Write(this.traceId, 5, true);
            ous.Write(this.templateId, 6);
            ous.Write(this.elementId, 7);
            ous.Write(this.indexPos, 8, true);
            ous.Write(this.miniGameId, 9, true);
            ous.Write(this.mpContext, 10);
        }
    }
}
