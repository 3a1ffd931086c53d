/*
 * Holds one item's fields (a PID, a timestamp, three strings and a room id) and moves them through
 * Jce streams. WriteTo emits each property under tags 0 to 5, ReadFrom pulls the same tags back
 * into the properties, and Display prints them by name. The tag numbers are the only link between
 * writer and reader, so both methods must give each field the same number.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 下发给端上的二级feeds数据
    /// </summary>
    public sealed class StrollItem : JceStruct
    {
        /// <summary>
        /// Backing fields start at zero or an empty string, so an instance that has never been read
        /// still writes a non-null string for each string tag.
        /// </summary>
        private long _lPid = 0;
        private long _lTimeStamp = 0;
        private string _sNickName = "";
        private string _sAvatarUrl = "";
        private string _sTelmeTo = "";
        private int _iRoomId = 0;

        /// <summary>
        /// PID
        /// </summary>
        public long lPid { get => _lPid; set => _lPid = value; }
        /// <summary>
        /// 更新时间戳
        /// </summary>
        public long lTimeStamp { get => _lTimeStamp; set => _lTimeStamp = value; }
        /// <summary>
        /// PID昵称
        /// </summary>
        public string sNickName { get => _sNickName; set => _sNickName = value; }
        /// <summary>
        /// PID头像
        /// </summary>
        public string sAvatarUrl { get => _sAvatarUrl; set => _sAvatarUrl = value; }
        /// <summary>
        /// 跳转协议
        /// </summary>
        public string sTelmeTo { get => _sTelmeTo; set => _sTelmeTo = value; }
        public int iRoomId { get => _iRoomId; set => _iRoomId = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTimeStamp, 1);
            _os.Write(sNickName, 2, true);
            _os.Write(sAvatarUrl, 3, true);
            _os.Write(sTelmeTo, 4, true);
            _os.Write(iRoomId, 5);
        }

        /// <summary>
        /// Each Read passes the field's current value together with false, which marks the tag as
        /// not required. The returned value replaces the property, so every tag here must match
        /// WriteTo exactly.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = _is.Read(this.lPid, 0, false);
            this.lTimeStamp = _is.Read(this.lTimeStamp, 1, false);
            this.sNickName = _is.Read(this.sNickName, 2, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 3, false);
            this.sTelmeTo = _is.Read(this.sTelmeTo, 4, false);
            this.iRoomId = _is.Read(this.iRoomId, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTimeStamp, "lTimeStamp");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sAvatarUrl, "sAvatarUrl");
            _ds.Display(this.sTelmeTo, "sTelmeTo");
            _ds.Display(this.iRoomId, "iRoomId");
        }
    }
}
