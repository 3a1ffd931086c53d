/*
 * Bundles what is needed to show one game entry: its source, the game model, an optional mini-game
 * ad record, the button layout and the button style. Enums travel as ints and nested types as JCE
 * structs, and both methods walk tags 0 to 4 in the same order.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// Sent as its int value at tag 3, so renumbering a member changes what peers decode.
    /// </summary>
    public enum GBtnStyle
    {
        GBtnStyle_BorderBg = 0, //描边按钮
        GBtnStyle_GradientBg = 1,
    }

    public class GameBusinessMsgInfo : JceStruct
    {
        public GameSource InfoSource { get; set; } = 0;

        public GameManageModel AppGameInfo { get; set; }

        /// <summary>
        /// Declared before ButtonInfo but written last, at tag 4; the tag, not the declaration
        /// order, fixes its wire position.
        /// </summary>
        public MiniGameInfo MiniGameAdInfo { get; set; }

        /// <summary>
        /// 主按钮样式
        /// </summary>
        public GameButtonInfo ButtonInfo { get; set; }

        public GBtnStyle BtnStyle { get; set; } = GBtnStyle.GBtnStyle_BorderBg;

        public override void ReadFrom(JceInputStream ins)
        {
            InfoSource = (GameSource)ins.Read((int)InfoSource, 0, false);
            AppGameInfo = (GameManageModel)ins.Read<GameManageModel>(AppGameInfo, 1, false);
            ButtonInfo = (GameButtonInfo)ins.Read<GameButtonInfo>(ButtonInfo, 2, false);
            BtnStyle = (GBtnStyle)ins.Read((int)BtnStyle, 3, false);
            this.MiniGameAdInfo = ((MiniGameInfo)ins.Read<MiniGameInfo>(this.MiniGameAdInfo, 4, false));
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((int)InfoSource, 0);
            ous.Write((JceStruct)AppGameInfo, 1);
            ous.Write((JceStruct)ButtonInfo, 2);
            ous.Write((int)BtnStyle, 3);
            ous.Write((JceStruct)MiniGameAdInfo, 4);
        }
    }
}
