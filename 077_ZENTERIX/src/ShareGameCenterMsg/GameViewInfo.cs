/*
 * Records which UI control a game view came from, as a ControlPosition sent as an int in optional
 * JCE tag 0.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// Members map to the ints 0 to 3 in declaration order, and WriteTo sends those ints, so new
    /// positions go at the end.
    /// </summary>
    public enum ControlPosition : int
    {
        Control_None,
        /// <summary>
        /// 游戏锚点非推荐位置按钮
        /// </summary>
        Control_ArSmallCardBtn,
        /// <summary>
        /// 游戏箭头推荐位置按钮
        /// </summary>
        Control_ArBigCardBtn,
        /// <summary>
        /// 游戏优秀主播游戏卡片入口按钮
        /// </summary>
        Control_AnchorCardBtn,
    }

    public class GameViewInfo : JceStruct
    {
        public ControlPosition InfoSource { get; set; }

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            InfoSource = (ControlPosition)_is.Read((int)InfoSource, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)InfoSource, 0);
        }

        #endregion
    }
}
