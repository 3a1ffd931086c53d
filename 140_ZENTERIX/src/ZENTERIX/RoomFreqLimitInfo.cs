/*
 * Holds three chat rate-limit values and moves them through a Jce tag-based stream. WriteTo emits
 * them under tags 0, 1 and 2. ReadFrom reads the same tags back in the same order. Display prints
 * them by name. WriteTo and ReadFrom must keep the same tag-to-field mapping, or a written value
 * comes back in the wrong property.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 发言词频限制结构体
    /// </summary>
    public sealed class RoomFreqLimitInfo : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// 说话间隔限制时间（单位：ms）
        /// </summary>
        private long _lSendInterval;
        /// <summary>
        /// 发言次数限制值
        /// </summary>
        private long _lSendCnt;
        /// <summary>
        /// 命中发言次数限制值的惩罚时间（单位：ms）
        /// </summary>
        private long _lSendLimitTime;
        #endregion
        #region 属性
        /// <summary>
        /// (必选字段) 说话间隔限制时间（单位：ms）
        /// </summary>
        public long lSendInterval
        {
            get
            {
                return _lSendInterval;
            }
            set
            {
                _lSendInterval = value;
            }
        }

        /// <summary>
        /// (必选字段) 发言次数限制值
        /// </summary>
        public long lSendCnt
        {
            get
            {
                return _lSendCnt;
            }
            set
            {
                _lSendCnt = value;
            }
        }

        /// <summary>
        /// (必选字段) 命中发言次数限制值的惩罚时间（单位：ms）
        /// </summary>
        public long lSendLimitTime
        {
            get
            {
                return _lSendLimitTime;
            }
            set
            {
                _lSendLimitTime = value;
            }
        }

        #endregion
        #region 函数
        /// <summary>
        /// Tags 0 to 2 are the wire identity of each field: only the tag number and value are
        /// written, so renumbering a field changes the wire format while renaming a property does
        /// not.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lSendInterval, 0);
            _os.Write(this.lSendCnt, 1);
            _os.Write(this.lSendLimitTime, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read passes the current value as the fallback and marks the field as not
            // required. A stream lacking one of these tags therefore leaves that property as it
            // was, which is 0 on a new instance.
            this.lSendInterval = _is.Read(this.lSendInterval, 0, false);
            this.lSendCnt = _is.Read(this.lSendCnt, 1, false);
            this.lSendLimitTime = _is.Read(this.lSendLimitTime, 2, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            // Display only appends to the caller's StringBuilder, at the caller's indent level,
            // listing the fields in tag order under literal labels that match the property names.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lSendInterval, "lSendInterval");
            _ds.Display(this.lSendCnt, "lSendCnt");
            _ds.Display(this.lSendLimitTime, "lSendLimitTime");
        }
        #endregion
    }
}
