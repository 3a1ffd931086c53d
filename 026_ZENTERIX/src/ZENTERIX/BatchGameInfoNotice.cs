/*
 * Bundles a list of GameNoticeInfoList entries with three longs and an int into one Jce struct.
 * The fields are written and read under tags 0 to 4, and Display prints them in the same order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    // 批量发送用户游戏信息
    public sealed class BatchGameInfoNotice : JceStruct
    {
        /// <summary>
        /// The list has no initializer and is null until it is set or read; each element is a
        /// GameNoticeInfoList struct.
        /// </summary>
        public List<GameNoticeInfoList> vGameNoticeInfoList { get; set; }

        private long _lTopSid = 0L;
        public long lTopSid
        {
            get => _lTopSid;
            set
            {
                _lTopSid = value;
            }
        }

        private long _lSubSid = 0L;
        public long lSubSid
        {
            get => _lSubSid;
            set
            {
                _lSubSid = value;
            }
        }

        private int _iCommission = 0;
        public int iCommission
        {
            get => _iCommission;
            set
            {
                _iCommission = value;
            }
        }

        private long _lPid = 0L;
        public long lPid
        {
            get => _lPid;
            set
            {
                _lPid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The list is cast to object before writing, so overload resolution binds this call to
            // the Write overload that takes object rather than to any typed overload.
            _os.Write((object)this.vGameNoticeInfoList, 0);
            _os.Write(this.lTopSid, 1);
            _os.Write(this.lSubSid, 2);
            _os.Write(this.iCommission, 3);
            _os.Write(this.lPid, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading the list passes in the current list, which may be null, and casts the
            // returned object to List<GameNoticeInfoList>.
            this.vGameNoticeInfoList = (List<GameNoticeInfoList>)_is.Read(this.vGameNoticeInfoList, 0, false);
            this.lTopSid = _is.Read(this.lTopSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.iCommission = _is.Read(this.iCommission, 3, false);
            this.lPid = _is.Read(this.lPid, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(this.vGameNoticeInfoList, "vGameNoticeInfoList");
            jd.Display(this.lTopSid, "lTopSid");
            jd.Display(this.lSubSid, "lSubSid");
            jd.Display(this.iCommission, "iCommission");
            jd.Display(this.lPid, "lPid");
        }
    }
}
