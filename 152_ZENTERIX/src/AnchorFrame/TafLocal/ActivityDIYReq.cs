/*
 * Request struct that says who and where an activity query is for: user, channel, sub-channel,
 * room and game. The five values are written and read under tags 1 to 5, with tag 0 unused, and
 * Display dumps them in that order.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 活动请求信息
    /// </summary>
    public sealed class ActivityDIYReq : JceStruct
    {
        /// <summary>
        /// 用户uid 
        /// </summary>
        private long _lPid = default(long);

        /// <summary>
        /// 用户uid 
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// 频道id
        /// </summary>
        private long _lTid = default(long);

        /// <summary>
        /// 频道id
        /// </summary>
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        /// <summary>
        /// 子频道id
        /// </summary>
        private long _lSid = default(long);

        /// <summary>
        /// 子频道id
        /// </summary>
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        /// <summary>
        /// 房间号
        /// </summary>
        private long _lRoomId = default(long);

        /// <summary>
        /// 房间号
        /// </summary>
        public long lRoomId
        {
            get { return _lRoomId; }
            set { _lRoomId = value; }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        private int _iGameId = default(int);

        /// <summary>
        /// 游戏类型
        /// </summary>
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        /// <summary>
        /// Numbering begins at 1, so lPid goes out under tag 1 and iGameId under tag 5. The
        /// receiving side must use these same numbers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lPid, 1);
            _os.Write(this.lTid, 2);
            _os.Write(this.lSid, 3);
            _os.Write(this.lRoomId, 4);
            // The game type is the only 32-bit field of the request; the other four are 64-bit.
            _os.Write(this.iGameId, 5);
        }

        /// <summary>
        /// Reads every field under the tag WriteTo used, passing false as the third argument. The
        /// result is cast to long for the four ids and to int for the game type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lPid = (long)_is.Read(this.lPid, 1, false);
            this.lTid = (long)_is.Read(this.lTid, 2, false);
            this.lSid = (long)_is.Read(this.lSid, 3, false);
            this.lRoomId = (long)_is.Read(this.lRoomId, 4, false);
            this.iGameId = (int)_is.Read(this.iGameId, 5, false);
        }

        /// <summary>
        /// Prints each value with its property name at the given indent level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iGameId, "iGameId");
        }
    }
}
