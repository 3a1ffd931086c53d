using Wup.Jce;

namespace GameRecommend
{
    /// <summary>游戏详情扩展字段</summary>
    public sealed class GameDetailPcExt : JceStruct
    {
        #region
        /// <summary>
        /// All three ids are 64-bit. Narrowing any of them would change the encoded type at its
        /// tag.
        /// </summary>
        private long _pid;
        private long _gid;
        private long _channelId;
        #endregion
        public long pid
        {
            get => _pid;
            set => _pid = value;
        }
        public long gid
        {
            get => _gid;
            set => _gid = value;
        }
        public long channelId
        {
            get => _channelId;
            set => _channelId = value;
        }

        /// <summary>
        /// Tags 0, 1 and 2 are local to this record, which is carried at tag 17 of GameDetailPc.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(pid, 0);
            _os.Write(gid, 1);
            _os.Write(channelId, 2);
        }

        /// <summary>
        /// Absent tags leave the current value in place, which is 0 for a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            pid = _is.Read(pid, 0, false);
            gid = _is.Read(gid, 1, false);
            channelId = _is.Read(channelId, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(pid, "pid");
            _jd.Display(gid, "gid");
            _jd.Display(channelId, "channelId");
        }
    }
}
