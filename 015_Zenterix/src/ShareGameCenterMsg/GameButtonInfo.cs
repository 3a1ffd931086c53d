/*
 * Describes a button's size, font size, text style, text and image maps, and corner radius, each
 * under its own JCE tag from 0 to 6 in declaration order.
 */
using Wup.Jce;
using System;
using System.Collections.Generic;

namespace ShareGameCenterMsg
{
    public class GameButtonInfo : JceStruct
    {
        public double BtnHeight { get; set; }
        public double BtnWidth { get; set; }
        /// <summary>
        /// 文字字号
        /// </summary>
        public double BtnFontSize { get; set; } = 12;
        public Int32 BtnTextStyle { get; set; }
        /// <summary>
        /// Keyed by Int32; both maps start as null until they are set or read.
        /// </summary>
        public Dictionary<Int32, String> BtnTextInfo { get; set; }
        public Dictionary<Int32, String> BtnImageUrlMap { get; set; }
        /// <summary>
        /// Defaults to -1. Like BtnFontSize's default of 12, it survives a read whose stream lacks
        /// the tag, because ReadFrom passes the current value as the fallback.
        /// </summary>
        public double BtnRadius { get; set; } = -1;

        public override void ReadFrom(JceInputStream ins)
        {
            BtnHeight = ins.Read(BtnHeight, 0, false);
            BtnWidth = ins.Read(BtnWidth, 1, false);
            BtnFontSize = ins.Read(BtnFontSize, 2, false);
            BtnTextStyle = ins.Read(BtnTextStyle, 3, false);
            BtnTextInfo = (Dictionary<Int32,String>)ins.Read<Dictionary<Int32,String>>(BtnTextInfo, 4, false);
            BtnImageUrlMap = (Dictionary<Int32,String>)ins.Read<Dictionary<Int32,String>>(BtnImageUrlMap, 5, false);
            BtnRadius = ins.Read(BtnRadius, 6, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(BtnHeight, 0);
            ous.Write(BtnWidth, 1);
            ous.Write(BtnFontSize, 2);
            ous.Write(BtnTextStyle, 3);
            ous.Write(BtnTextInfo, 4);
            ous.Write(BtnImageUrlMap, 5);
            ous.Write(BtnRadius, 6);
        }
    }
}
