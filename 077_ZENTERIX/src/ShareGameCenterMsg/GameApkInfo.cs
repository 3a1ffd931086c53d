/*
 * Describes a game to launch: an apk info string, a game id, an optional nested ExtraParameters
 * and a GameSource, serialized as optional JCE tags 0 to 3.
 */
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// Members are sent as their ints 0, 1 and 2 in declaration order, so inserting or reordering
    /// members changes what peers decode.
    /// </summary>
    public enum GameSource : int
    {
        GameSource_None,
        GameSource_AnchorRecommend,
        GameSource_AnchorGameCard,
    }

    public class GameApkInfo : JceStruct
    {
        /// <summary>
        /// apk信息
        /// </summary>
        public string ApkInfo { get; set; } = "";

        /// <summary>
        /// 游戏Id
        /// </summary>
        public long GameId { get; set; }

        /// <summary>
        /// 扩展参数
        /// </summary>
        public ExtraParameters Extra { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public GameSource CurGameSource { get; set; }

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            ApkInfo = _is.Read(ApkInfo, 0, false);
            GameId = _is.Read(GameId, 1, false);
            Extra = (ExtraParameters)_is.Read(Extra, 2, false);
            // The enum travels as an int and is cast back; an int with no matching member is kept
            // as an unnamed GameSource value rather than rejected.
            CurGameSource = (GameSource)_is.Read((int)CurGameSource, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ApkInfo, 0);
            _os.Write(GameId, 1);
            _os.Write(Extra, 2);
            _os.Write((int)CurGameSource, 3);
        }
        #endregion
    }
}
