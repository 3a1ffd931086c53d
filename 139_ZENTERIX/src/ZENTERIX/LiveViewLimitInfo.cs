using System;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Viewing limit with pay prompt, on contiguous tags 0 to 7.
    /// </summary>
    public sealed class LiveViewLimitInfo : JceStruct
    {
        private int _iLimitType = 0;
        /// <summary>
        /// Starts at 0 and stays 0 when tag 1 is omitted, so a 0 read back cannot tell a sent zero
        /// from an unsent field. It is 64-bit on the wire side too; keep it long.
        /// </summary>
        private long _lRemainTime = 0L;
        private string _sLimitMessage = "";
        private string _sLimitTitle = "";
        private string _sPayUrl = "";
        private string _sFreeWatchTips = "";
        private int _iLiveType = 0;

        public int iLimitType
        {

            get
            {
                return _iLimitType;
            }
            set
            {
                _iLimitType = value;
            }
        }

        public long lRemainTime
        {

            get
            {
                return _lRemainTime;
            }
            set
            {
                _lRemainTime = value;
            }
        }

        public string sLimitMessage
        {

            get
            {
                return _sLimitMessage;
            }
            set
            {
                _sLimitMessage = value;
            }
        }

        public string sLimitTitle
        {

            get
            {
                return _sLimitTitle;
            }
            set
            {
                _sLimitTitle = value;
            }
        }

        public string sPayUrl
        {

            get
            {
                return _sPayUrl;
            }
            set
            {
                _sPayUrl = value;
            }
        }

        public string sFreeWatchTips
        {

            get
            {
                return _sFreeWatchTips;
            }
            set
            {
                _sFreeWatchTips = value;
            }
        }

        public int iLiveType
        {

            get
            {
                return _iLiveType;
            }
            set
            {
                _iLiveType = value;
            }
        }

        /// <summary>
        /// Free-form string map on tag 7. It is null until read and left null when the tag is
        /// absent.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mpExtend { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iLimitType, 0);
            _os.Write(this.lRemainTime, 1);
            _os.Write(this.sLimitMessage, 2, true);
            _os.Write(this.sLimitTitle, 3, true);
            _os.Write(this.sPayUrl, 4, true);
            _os.Write(this.sFreeWatchTips, 5, true);
            _os.Write(this.iLiveType, 6);
            _os.Write((System.Collections.IDictionary)this.mpExtend, 7);
        }

        /// <summary>
        /// A missing tag keeps the field's current value. Reads go in tag order 0 to 7, matching
        /// WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iLimitType = _is.Read(this.iLimitType, 0, false);
            this.lRemainTime = _is.Read(this.lRemainTime, 1, false);
            this.sLimitMessage = _is.Read(this.sLimitMessage, 2, false);
            this.sLimitTitle = _is.Read(this.sLimitTitle, 3, false);
            this.sPayUrl = _is.Read(this.sPayUrl, 4, false);
            this.sFreeWatchTips = _is.Read(this.sFreeWatchTips, 5, false);
            this.iLiveType = _is.Read(this.iLiveType, 6, false);
            this.mpExtend = (System.Collections.Generic.Dictionary<System.String, System.String>)_is.Read<System.Collections.Generic.Dictionary<System.String, System.String>>(this.mpExtend, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iLimitType, "iLimitType");
            _jd.Display(this.lRemainTime, "lRemainTime");
            _jd.Display(this.sLimitMessage, "sLimitMessage");
            _jd.Display(this.sLimitTitle, "sLimitTitle");
            _jd.Display(this.sPayUrl, "sPayUrl");
            _jd.Display(this.sFreeWatchTips, "sFreeWatchTips");
            _jd.Display(this.iLiveType, "iLiveType");
            _jd.Display<System.String, System.String>(this.mpExtend, "mpExtend");
        }

        public LiveViewLimitInfo()
        {
        }
    }
}
