#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    ///对象定义
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class MessageNotice : global::Wup.Jce.JceStruct
    {
        /// <summary>
        /// tUserInfo, tFormat, tBulletFormat and the four list properties start as null. Nothing in
        /// this class assigns them except ReadFrom.
        /// </summary>
        public SenderInfo tUserInfo
        {
            get; set;
        }

        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }
        private long _lTid;
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }
        private long _lSid;
        public string sContent
        {
            get
            {
                return _sContent;
            }
            set
            {
                _sContent = value;
            }
        }
        private string _sContent = "";
        public int iShowMode
        {
            get
            {
                return _iShowMode;
            }
            set
            {
                _iShowMode = value;
            }
        }
        private int _iShowMode;
        public ContentFormat tFormat
        {
            get; set;
        }

        public BulletFormat tBulletFormat
        {
            get; set;
        }

        public int iTermType
        {
            get
            {
                return _iTermType;
            }
            set
            {
                _iTermType = value;
            }
        }
        private int _iTermType;
        /// <summary>
        /// vDecorationPrefix (tag 8), vDecorationSuffix (tag 9) and vBulletPrefix (tag 12) share
        /// the DecorationInfo element type. Only their tags tell them apart, so swapping two tags
        /// exchanges their contents at the other end.
        /// </summary>
        public global::System.Collections.Generic.List<DecorationInfo> vDecorationPrefix
        {
            get; set;
        }

        public global::System.Collections.Generic.List<DecorationInfo> vDecorationSuffix
        {
            get; set;
        }

        public global::System.Collections.Generic.List<UidNickName> vAtSomeone
        {
            get; set;
        }

        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        private long _lPid;
        public global::System.Collections.Generic.List<DecorationInfo> vBulletPrefix
        {
            get; set;
        }

        public string sIconUrl
        {
            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }
        private string _sIconUrl = "";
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
        private int _iType;
        /// <summary>
        /// The tags run 0 to 14 without gaps. lPid sits at tag 11, between list fields, because the
        /// tag and not the declaration order fixes each field's place.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tUserInfo, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.sContent, 3, true);
            _os.Write(this.iShowMode, 4);
            _os.Write(this.tFormat, 5);
            _os.Write(this.tBulletFormat, 6);
            _os.Write(this.iTermType, 7);
            _os.Write(this.vDecorationPrefix, 8);
            _os.Write(this.vDecorationSuffix, 9);
            _os.Write(this.vAtSomeone, 10);
            _os.Write(this.lPid, 11);
            _os.Write(this.vBulletPrefix, 12);
            _os.Write(this.sIconUrl, 13, true);
            _os.Write(this.iType, 14);
        }

        /// <summary>
        /// All reads are optional. Absent list tags leave the lists as they were, null on a fresh
        /// instance, rather than empty. Absent string tags leave "".
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tUserInfo = (SenderInfo) _is.Read(this.tUserInfo, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.sContent = _is.Read(this.sContent, 3, false);
            this.iShowMode = _is.Read(this.iShowMode, 4, false);
            this.tFormat = (ContentFormat) _is.Read(this.tFormat, 5, false);
            this.tBulletFormat = (BulletFormat) _is.Read(this.tBulletFormat, 6, false);
            this.iTermType = _is.Read(this.iTermType, 7, false);
            this.vDecorationPrefix = (global::System.Collections.Generic.List<DecorationInfo>) _is.Read(this.vDecorationPrefix, 8, false);
            this.vDecorationSuffix = (global::System.Collections.Generic.List<DecorationInfo>) _is.Read(this.vDecorationSuffix, 9, false);
            this.vAtSomeone = (global::System.Collections.Generic.List<UidNickName>) _is.Read(this.vAtSomeone, 10, false);
            this.lPid = _is.Read(this.lPid, 11, false);
            this.vBulletPrefix = (global::System.Collections.Generic.List<DecorationInfo>) _is.Read(this.vBulletPrefix, 12, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 13, false);
            this.iType = _is.Read(this.iType, 14, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tUserInfo, "tUserInfo");
            _disp.Display(lTid, "lTid");
            _disp.Display(lSid, "lSid");
            // The debug label for sContent is "SpeakContent", so searching dump output for the
            // property name will not find it.
            _disp.Display(sContent, "SpeakContent");
            _disp.Display(iShowMode, "iShowMode");
            _disp.Display(tFormat, "tFormat");
            _disp.Display(tBulletFormat, "tBulletFormat");
            _disp.Display(iTermType, "iTermType");
            _disp.Display(vDecorationPrefix, "vDecorationPrefix");
            _disp.Display(vDecorationSuffix, "vDecorationSuffix");
            _disp.Display(vAtSomeone, "vAtSomeone");
            _disp.Display(lPid, "lPid");
            _disp.Display(vBulletPrefix, "vBulletPrefix");
            _disp.Display(sIconUrl, "sIconUrl");
            _disp.Display(iType, "iType");
        }
    }
}
