/*
 * Carries the styling of a game button: its height, width, font size, text style, int-keyed text
 * and image URL maps and corner radius. It is a JCE struct whose tags 0 to 6 follow the
 * declaration order, and all of them are read as not required.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 官方游戏按钮营销样式信息
    /// </summary>
    public class GameButtonInfo : JceStruct
    {
        public double BtnHeight { get; set; } = 0.0;

        public double BtnWidth { get; set; } = 0.0;

        /// <summary>
        /// A new instance writes 12.0 at tag 2 and 0.0 for both height and width.
        /// </summary>
        public double BtnFontSize { get; set; } = 12.0;

        public int BtnTextStyle { get; set; } = 0;

        /// <summary>
        /// Both maps start as null, not empty, so readers must allow for a missing map.
        /// </summary>
        public Dictionary<int, string> BtnTextInfo { get; set; } = null;

        public Dictionary<int, string> BtnImageUrlMap { get; set; } = null;

        /// <summary>
        /// A fresh instance carries -1.0 here and writes it at tag 6.
        /// </summary>
        public double BtnRadius { get; set; } = (-1.0);

        public override void ReadFrom(JceInputStream ins)
        {
            BtnHeight = ins.Read(BtnHeight, 0, false);
            BtnWidth = ins.Read(BtnWidth, 1, false);
            BtnFontSize = ins.Read(BtnFontSize, 2, false);
            BtnTextStyle = ins.Read(BtnTextStyle, 3, false);
            BtnTextInfo = (Dictionary<int, string>)ins.Read<Dictionary<int, string>>((Dictionary<int, string>)BtnTextInfo, 4, false);
            BtnImageUrlMap = (Dictionary<int, string>)ins.Read<Dictionary<int, string>>((Dictionary<int, string>)BtnImageUrlMap, 5, false);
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
