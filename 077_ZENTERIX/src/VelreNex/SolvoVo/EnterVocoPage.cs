/*
 * Message for jumping to the VOCO home page, sending a parent channel name and channel id as
 * optional JCE tags 0 and 1. Both fields have preset initial values, so a new instance writes the
 * preset name and -103 unless changed, and a read that misses a tag keeps the preset.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 跳转VOCO-首页
    /// </summary>
    internal class EnterVocoPage : JceStruct
    {
        /// <summary>
        /// 父频道名字
        /// </summary>
        public string GameName { get; set; } = "主播回放";

        /// <summary>
        /// 频道id
        /// </summary>
        public int GameID { get; set; } = -103;

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0);
            _os.Write(GameID, 1);
        }
        #endregion
    }
}
