/*
 * Notifies that presenters left a split screen. It carries the split id, the leaving presenter,
 * the split type, the list of leaving presenters, a message, a close flag and two delay values.
 * The eight fields are written and read under Jce tags 0 to 7, and Display prints them in that
 * order. The layout resembles JoinSplitScreenNotice up to tag 3 and then diverges, so the two
 * types are not interchangeable on the wire.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 离开分屏通知</para></summary>
    public sealed class LeaveSplitScreenNotice : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>离开分屏通知</summary>
        public LeaveSplitScreenNotice()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 分屏明细 SplitScreenId=大家分屏id: presenterId + "_" + iSplitType
        /// </summary>
        private string _sSplitScreenId = "";
        public string sSplitScreenId
        {
            get { return _sSplitScreenId; }
            set { _sSplitScreenId = value; }
        }

        /// <summary>
        /// 离开主播Id，增加兼容此主播离开后一个分屏无人的情况时，下线通知不是vLeavePid通知(如 a b c  a离开时， 下线通知不是vLeavePid通知)
        /// </summary>
        private long _lPid;
        /// <summary>
        /// Kept as its own tag rather than derived from vLeavePid, and nothing here requires lPid
        /// to appear in that list.
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// type type=4：90分屏 type=5：120全屏
        /// </summary>
        private int _iSplitType;
        public int iSplitType
        {
            get { return _iSplitType; }
            set { _iSplitType = value; }
        }

        /// <summary>
        /// "离开主播pid"
        /// </summary>
        public List<long> vLeavePid { get; set; }

        /// <summary>
        /// "MSG文案"
        /// </summary>
        private string _sMsg = "";
        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }

        /// <summary>
        /// "是否关闭分屏"
        /// </summary>
        private int _iCloseFlag;
        /// <summary>
        /// Stored as an int rather than a bool, so values other than 0 and 1 pass through
        /// unchanged.
        /// </summary>
        public int iCloseFlag
        {
            get { return _iCloseFlag; }
            set { _iCloseFlag = value; }
        }

        /// <summary>
        /// "延迟时间"
        /// </summary>
        private int _iDelay;
        /// <summary>
        /// iDelay (tag 6) and iRandomDelay (tag 7) are separate values; the class neither combines
        /// them nor fixes their unit.
        /// </summary>
        public int iDelay
        {
            get { return _iDelay; }
            set { _iDelay = value; }
        }

        /// <summary>
        /// "随机延迟 splittype == 4 时需要 客户端需要随机延迟开启 下线"
        /// </summary>
        private int _iRandomDelay;
        public int iRandomDelay
        {
            get { return _iRandomDelay; }
            set { _iRandomDelay = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            // The message sits at tag 4 here but at tag 5 in the join notice, so a shared decoder
            // must pick the type before reading.
            _os.Write(this.sSplitScreenId, 0, true);
            _os.Write(this.lPid, 1);
            _os.Write(this.iSplitType, 2);
            _os.Write((object)this.vLeavePid, 3);
            _os.Write(this.sMsg, 4, true);
            _os.Write(this.iCloseFlag, 5);
            _os.Write(this.iDelay, 6);
            _os.Write(this.iRandomDelay, 7);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sSplitScreenId = _is.Read(this.sSplitScreenId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iSplitType = _is.Read(this.iSplitType, 2, false);
            // The list is cast back from object and keeps its prior value, null on a new instance,
            // when tag 3 is absent.
            this.vLeavePid = (List<long>)_is.Read(this.vLeavePid, 3, false);
            this.sMsg = _is.Read(this.sMsg, 4, false);
            this.iCloseFlag = _is.Read(this.iCloseFlag, 5, false);
            this.iDelay = _is.Read(this.iDelay, 6, false);
            this.iRandomDelay = _is.Read(this.iRandomDelay, 7, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Fields print in tag order at the indentation given by _level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sSplitScreenId, "sSplitScreenId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iSplitType, "iSplitType");
            _ds.Display(this.vLeavePid, "vLeavePid");
            _ds.Display(this.sMsg, "sMsg");
            _ds.Display(this.iCloseFlag, "iCloseFlag");
            _ds.Display(this.iDelay, "iDelay");
            _ds.Display(this.iRandomDelay, "iRandomDelay");

        }
        #endregion
    }
}
