/*
 * Describes the channel a presenter broadcasts in: presenter ids, channel and sub-channel ids,
 * content source type, screen orientation and game category. WriteTo and ReadFrom move the seven
 * fields through the Jce stream under fixed tags, and Display lists them in the same order. Tag 2
 * is never used, so the fields sit under tags 0, 1 and 3 through 7.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    ///
    /// @Desc  : 主播所在频道信息
    ///
    public sealed class PresenterChannelInfo : JceStruct
    {
        ///
        /// @brief 频道歌手ID(迅雷号,非互动通行证ID/YYID)
        ///
        public long lYYId { get { return _lYYId; } set { _lYYId = value; } }
        private long _lYYId = 0L;

        ///
        /// @brief 频道的ID
        ///
        public long lTid { get { return _lTid; } set { _lTid = value; } }
        private long _lTid = 0L;

        ///
        /// @brief 子频道的ID
        ///
        public long lSid { get { return _lSid; } set { _lSid = value; } }
        private long _lSid = 0L;

        ///
        ///1-游戏直播，2-沙龙，3-演唱会 
        ///
        public int iSourceType { get { return _iSourceType; } set { _iSourceType = value; } }
        /// <summary>
        /// The listed codes 1 to 3 are not enforced. The initial 0, or any other int, passes
        /// through serialization unchanged.
        /// </summary>
        private int _iSourceType = 0;

        ///
        ///1-横屏，2-竖屏 
        ///
        public int iScreenType { get { return _iScreenType; } set { _iScreenType = value; } }
        private int _iScreenType = 0;

        ///
        /// @brief 频道歌手的userid
        ///
        public long lUid { get { return _lUid; } set { _lUid = value; } }
        private long _lUid = 0L;

        ///
        /// @brief 歌手开播内容的游戏id,老的语音直播间是没有分类的，这个字段可能为0
        ///
        public int iGameId { get { return _iGameId; } set { _iGameId = value; } }
        /// <summary>
        /// ReadFrom leaves this at its initial 0 when tag 7 is missing. A 0 therefore cannot tell
        /// an unclassified room from a message that omitted the field.
        /// </summary>
        private int _iGameId = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lYYId, 0);
            _os.Write(lTid, 1);
            // lSid jumps from tag 1 to tag 3. Keep 3 here and in ReadFrom so peers using the same
            // layout still find the field.
            _os.Write(lSid, 3);
            _os.Write(iSourceType, 4);
            _os.Write(iScreenType, 5);
            _os.Write(lUid, 6);
            _os.Write(iGameId, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lYYId = _is.Read(lYYId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            // This read must use tag 3 as well. Reading tag 2 would find nothing and leave lSid at
            // its current value.
            lSid = _is.Read(lSid, 3, false);
            iSourceType = _is.Read(iSourceType, 4, false);
            iScreenType = _is.Read(iScreenType, 5, false);
            lUid = _is.Read(lUid, 6, false);
            iGameId = _is.Read(iGameId, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lYYId, "lYYId");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iSourceType, "iSourceType");
            _ds.Display(this.iScreenType, "iScreenType");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iGameId, "iGameId");
        }
    }
}
