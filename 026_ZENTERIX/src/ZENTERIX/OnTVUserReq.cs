/*
 * Request identifying a viewer and the broadcast they watch: a nested UserId, three long ids for
 * presenter, channel and sub-channel, and a flag for super-barrage badge support. WriteTo emits
 * them under tags 0 to 4, ReadFrom reads the same tags as optional fields, and Display prints them
 * in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVUserReq : JceStruct
    {
        ///
        /// 操作用户本身的ID信息
        ///
        public UserId tUserId { get; set; }

        ///
        /// 正在看的主播的用户ID，如无则为0
        ///
        public long lPid { get { return _lPid; } set { _lPid = value; } }
        private long _lPid = 0L;

        ///
        /// 正在看的主播的频道ID，如无则为0
        ///
        public long lTid { get { return _lTid; } set { _lTid = value; } }
        private long _lTid = 0L;

        ///
        /// 正在看的主播的直播频道子ID，如无则为0
        ///
        public long lSid { get { return _lSid; } set { _lSid = value; } }
        private long _lSid = 0L;

        ///
        /// 是否支持显示超级弹幕徽章，标识位0为不支持，1为支持
        ///
        public int iSupportFlag { get { return _iSupportFlag; } set { _iSupportFlag = value; } }
        private int _iSupportFlag = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId has no initializer and is written first, under tag 0. The cast selects the
            // JceStruct overload of Write.
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lPid, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
            // Nothing here checks that the flag is 0 or 1. Any int is written unchanged.
            _os.Write(iSupportFlag, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
            // If tag 4 is absent, the flag stays at its current value, which is 0 on a new object.
            iSupportFlag = _is.Read(iSupportFlag, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tUserId, "tUserId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iSupportFlag, "iSupportFlag");
        }
    }
}
