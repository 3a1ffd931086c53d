using System;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Ad slot entry in the live list. Each property maps to a fixed Jce tag from 0 to 12. The peer
    /// matches on tag numbers, not names, so changing a number sends the value into a different
    /// field on the other side.
    /// </summary>
    public sealed class LiveListAdInfo : JceStruct
    {
        private int _iId = 0;
        private string _sTitle = "";
        private int _iPos = 0;
        private string _sImageUrl = "";
        private string _sActionUrl = "";
        private int _iType = 0;
        private string _sSlotCode = "";
        private string _sTraceId = "";
        private int _iAdminType = 0;
        private string _sSubTitle = "";

        public int iId
        {

            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        public string sTitle
        {

            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        public int iPos
        {

            get
            {
                return _iPos;
            }
            set
            {
                _iPos = value;
            }
        }

        public string sImageUrl
        {

            get
            {
                return _sImageUrl;
            }
            set
            {
                _sImageUrl = value;
            }
        }

        public string sActionUrl
        {

            get
            {
                return _sActionUrl;
            }
            set
            {
                _sActionUrl = value;
            }
        }

        public int iType
        {

            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }

        public string sSlotCode
        {

            get
            {
                return _sSlotCode;
            }
            set
            {
                _sSlotCode = value;
            }
        }

        public string sTraceId
        {

            get
            {
                return _sTraceId;
            }
            set
            {
                _sTraceId = value;
            }
        }

        /// <summary>
        /// Unlike the string fields, these two lists start as null. They stay null after ReadFrom
        /// when the stream lacks tag 8 or 9.
        /// </summary>
        public System.Collections.Generic.List<string> vClickUrl { get; set; }

        public System.Collections.Generic.List<string> vExposureUrl { get; set; }

        public int iAdminType
        {
            get
            {
                return _iAdminType;
            }
            set
            {
                _iAdminType = value;
            }
        }

        public string sSubTitle
        {
            get
            {
                return _sSubTitle;
            }
            set
            {
                _sSubTitle = value;
            }
        }

        /// <summary>
        /// Nested slot ad on tag 12. It is null until read and stays null when the tag is absent.
        /// </summary>
        public SlotAd tAttachedSlotAd { get; set; }

        /// <summary>
        /// Fields are written in ascending tag order. Keep that order when adding a field, because
        /// ReadFrom consumes the stream forward by tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sTitle, 1, true);
            _os.Write(this.iPos, 2);
            _os.Write(this.sImageUrl, 3, true);
            _os.Write(this.sActionUrl, 4, true);
            _os.Write(this.iType, 5);
            _os.Write(this.sSlotCode, 6, true);
            _os.Write(this.sTraceId, 7, true);
            _os.Write((object)this.vClickUrl, 8);
            _os.Write((object)this.vExposureUrl, 9);
            _os.Write(this.iAdminType, 10);
            _os.Write(this.sSubTitle, 11, true);
            _os.Write((JceStruct)this.tAttachedSlotAd, 12);
        }

        /// <summary>
        /// Every field is optional. The current value is passed in as the fallback, so a missing
        /// tag keeps what the instance already held. On a fresh object that is 0, "" or null; on a
        /// reused instance it is the previous message's value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);
            this.sTitle = _is.Read(this.sTitle, 1, false);
            this.iPos = _is.Read(this.iPos, 2, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 3, false);
            this.sActionUrl = _is.Read(this.sActionUrl, 4, false);
            this.iType = _is.Read(this.iType, 5, false);
            this.sSlotCode = _is.Read(this.sSlotCode, 6, false);
            this.sTraceId = _is.Read(this.sTraceId, 7, false);
            this.vClickUrl = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vClickUrl, 8, false);
            this.vExposureUrl = (System.Collections.Generic.List<System.String>)_is.Read<System.Collections.Generic.List<System.String>>(this.vExposureUrl, 9, false);
            this.iAdminType = _is.Read(this.iAdminType, 10, false);
            this.sSubTitle = _is.Read(this.sSubTitle, 11, false);
            // The nested SlotAd is read through its own ReadFrom.
            this.tAttachedSlotAd = (SlotAd)_is.Read<SlotAd>(this.tAttachedSlotAd, 12, false);
        }

        /// <summary>
        /// Debug dump at the given indent level. Labels are property names, not tag numbers.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iId, "iId");
            _jd.Display(this.sTitle, "sTitle");
            _jd.Display(this.iPos, "iPos");
            _jd.Display(this.sImageUrl, "sImageUrl");
            _jd.Display(this.sActionUrl, "sActionUrl");
            _jd.Display(this.iType, "iType");
            _jd.Display(this.sSlotCode, "sSlotCode");
            _jd.Display(this.sTraceId, "sTraceId");
            _jd.Display<System.String>(this.vClickUrl, "vClickUrl");
            _jd.Display<System.String>(this.vExposureUrl, "vExposureUrl");
            _jd.Display(this.iAdminType, "iAdminType");
            _jd.Display(this.sSubTitle, "sSubTitle");
            _jd.Display<SlotAd>(this.tAttachedSlotAd, "tAttachedSlotAd");
        }

        public LiveListAdInfo()
        {
        }
    }
}
