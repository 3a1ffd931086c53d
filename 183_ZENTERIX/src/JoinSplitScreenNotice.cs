/*
 * Notifies that presenters joined a split screen. It carries the split id, the joining presenter,
 * the split type, the joined presenter list, a random-delay value and a message. The six fields
 * travel under Jce tags 0 to 5 in WriteTo and ReadFrom, and Display prints them in the same order.
 * Tags 0 to 3 have the same shape as in LeaveSplitScreenNotice, but tag 4 here is iRandomDelay
 * while there it is sMsg, so neither type can decode the other's payload.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary><para>[1] 加入分屏通知</para></summary>
    public sealed class JoinSplitScreenNotice : JceStruct
    {
        #region  Constructor - 构造函数
        /// <summary>加入分屏通知</summary>
        public JoinSplitScreenNotice()
        {
        }
        #endregion

        #region  Fields & Properties - 参数 & 属性
        /// <summary>
        /// 分屏明细 SplitScreenId=大家分屏id: presenterId + "_" + iSplitType
        /// </summary>
        private string _sSplitScreenId = "";
        /// <summary>
        /// Nothing in this class builds or parses the id. By the format above, presenter 1001 with
        /// split type 4 would give "1001_4", and nothing forces it to match lPid or iSplitType.
        /// </summary>
        public string sSplitScreenId
        {
            get { return _sSplitScreenId; }
            set { _sSplitScreenId = value; }
        }

        /// <summary>
        /// 加入主播Id
        /// </summary>
        private long _lPid;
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
        /// "加入主播pid"
        /// </summary>
        public List<long> vJoinPid { get; set; }

        /// <summary>
        /// "随机延迟 splittype == 4 时需要 客户端需要随机延迟开启 在线"
        /// </summary>
        private int _iRandomDelay;
        /// <summary>
        /// The class applies no delay itself; the value is only carried under tag 4 for the
        /// receiver.
        /// </summary>
        public int iRandomDelay
        {
            get { return _iRandomDelay; }
            set { _iRandomDelay = value; }
        }

        /// <summary>
        /// "MSG文案"
        /// </summary>
        private string _sMsg = "";
        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }
        #endregion

        #region  Serialization - 被序列化
        /// <summary>
        /// Write
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sSplitScreenId, 0, true);
            _os.Write(this.lPid, 1);
            _os.Write(this.iSplitType, 2);
            // vJoinPid is null until assigned, and the object cast routes it through the general
            // write overload.
            _os.Write((object)this.vJoinPid, 3);
            _os.Write(this.iRandomDelay, 4);
            _os.Write(this.sMsg, 5, true);
        }

        /// <summary>
        /// Read From
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sSplitScreenId = _is.Read(this.sSplitScreenId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iSplitType = _is.Read(this.iSplitType, 2, false);
            // The list is cast back from object; when tag 3 is absent it keeps its previous value,
            // null on a fresh instance.
            this.vJoinPid = (List<long>)_is.Read(this.vJoinPid, 3, false);
            this.iRandomDelay = _is.Read(this.iRandomDelay, 4, false);
            this.sMsg = _is.Read(this.sMsg, 5, false);
        }





        /// <summary>
        /// Display
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Same order as the tags, so printed output lines up with the wire layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sSplitScreenId, "sSplitScreenId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iSplitType, "iSplitType");
            _ds.Display(this.vJoinPid, "vJoinPid");
            _ds.Display(this.iRandomDelay, "iRandomDelay");
            _ds.Display(this.sMsg, "sMsg");

        }
        #endregion
    }
}
