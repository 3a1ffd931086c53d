/*
 * Notification message wrapping a full TrialFansBadgeInfo snapshot under tag 0, three int flags
 * under tags 1 to 3 and a string-to-string map under tag 4. WriteTo, ReadFrom and Display all
 * visit the five fields in tag order, and the nested snapshot uses its own tags 0 to 9 inside tag
 * 0.
 */
namespace ZENTERIX
{
    /// <summary>
    /// TrialFansBadgeScoreChanged 试戴体验牌子 亲密度变化通知
    /// </summary>
    using System.Text;
    using System.Collections.Generic;
    using Wup.Jce;

    public sealed class TrialFansBadgeScoreChanged : JceStruct
    {

        /// <summary>
        /// Null on a new instance; it is the same struct type that TrialFansBadgeInfoListRsp
        /// carries in its list.
        /// </summary>
        public ZENTERIX.TrialFansBadgeInfo tNewInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as an int rather than a bool, so any value can travel on the wire; the class
        /// applies no check to it.
        /// </summary>
        private int _iIsLevelUp;

        public int iIsLevelUp
        {
            get
            {
                return _iIsLevelUp;
            }
            set
            {
                _iIsLevelUp = value;
            }
        }
        private int _iNoticeType;

        // 0-弹幕输入区域的通知文案  1-弹幕区域的通知文案
        public int iNoticeType
        {
            get
            {
                return _iNoticeType;
            }
            set
            {
                _iNoticeType = value;
            }
        }
        private int _iNewBadge;

        // 本次是否新获得牌子
        public int iNewBadge
        {
            get
            {
                return _iNewBadge;
            }
            set
            {
                _iNewBadge = value;
            }
        }
        /// <summary>
        /// Map under tag 4, null until assigned or read, and cast back from object on read.
        /// </summary>
        public Dictionary<string, string> mpContext
        {
            get;
            set;
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tNewInfo, 0);
            _os.Write(this.iIsLevelUp, 1);
            _os.Write(this.iNoticeType, 2);
            _os.Write(this.iNewBadge, 3);
            _os.Write(this.mpContext, 4);
        }
        /// <summary>
        /// Reads tags 0 to 4 in the same order WriteTo writes them, casting the struct and the map
        /// results.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tNewInfo = (ZENTERIX.TrialFansBadgeInfo)_is.Read(this.tNewInfo, 0, false);
            this.iIsLevelUp = _is.Read(this.iIsLevelUp, 1, false);
            this.iNoticeType = _is.Read(this.iNoticeType, 2, false);
            this.iNewBadge = _is.Read(this.iNewBadge, 3, false);
            this.mpContext = (Dictionary<string, string>)_is.Read(this.mpContext, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tNewInfo, "tNewInfo");
            _ds.Display(this.iIsLevelUp, "iIsLevelUp");
            _ds.Display(this.iNoticeType, "iNoticeType");
            _ds.Display(this.iNewBadge, "iNewBadge");
            _ds.Display(this.mpContext, "mpContext");
        }
    }


}
