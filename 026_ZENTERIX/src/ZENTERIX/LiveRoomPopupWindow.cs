/*
 * Carries one popup entry for a live room as Jce tags 0 to 8: an app id, a raw byte payload, two
 * strings, a pid, a show time, a report map, a show type and a nested WindowExperimentShow.
 * WriteTo and ReadFrom handle the fields in the same tag order, and Display prints them as
 * labelled text. The byte list, the dictionary and the nested struct are auto-properties that
 * start null, while the two strings start empty. A freshly built instance therefore has three null
 * fields out of nine until they are set or read.
 */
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
    public sealed partial class LiveRoomPopupWindow : global::Wup.Jce.JceStruct
    {
        public int iAppId
        {
            get
            {
                return _iAppId;
            }
            set
            {
                _iAppId = value;
            }
        }
        private int _iAppId;
        /// <summary>
        /// Raw payload as a list of bytes. No default is assigned, so it is null until it is set or
        /// filled by ReadFrom.
        /// </summary>
        public global::System.Collections.Generic.List<byte> vData
        {
            get; set;
        }

        public string sUAFilter
        {
            get
            {
                return _sUAFilter;
            }
            set
            {
                _sUAFilter = value;
            }
        }
        private string _sUAFilter = "";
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
        public int iShowTime
        {
            get
            {
                return _iShowTime;
            }
            set
            {
                _iShowTime = value;
            }
        }
        private int _iShowTime;
        public string sLiveRoomPopupKey
        {
            get
            {
                return _sLiveRoomPopupKey;
            }
            set
            {
                _sLiveRoomPopupKey = value;
            }
        }
        private string _sLiveRoomPopupKey = "";
        /// <summary>
        /// String-to-string map written under tag 6. It also starts null, because no initializer
        /// creates it.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, string> mpReportData
        {
            get; set;
        }

        public int iShowType
        {
            get
            {
                return _iShowType;
            }
            set
            {
                _iShowType = value;
            }
        }
        private int _iShowType;
        /// <summary>
        /// Nested struct written under tag 8. On read it is cast back to WindowExperimentShow.
        /// </summary>
        public WindowExperimentShow tExShow
        {
            get; set;
        }

        /// <summary>
        /// Tags 0 to 8 follow declaration order. The two string writes take an extra true argument
        /// that the numeric, list, map and struct writes do not.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iAppId, 0);
            _os.Write(this.vData, 1);
            _os.Write(this.sUAFilter, 2, true);
            _os.Write(this.lPid, 3);
            _os.Write(this.iShowTime, 4);
            _os.Write(this.sLiveRoomPopupKey, 5, true);
            _os.Write(this.mpReportData, 6);
            _os.Write(this.iShowType, 7);
            _os.Write(this.tExShow, 8);
        }

        /// <summary>
        /// Reference-typed fields come back from Read as object and are cast to their declared
        /// types. The present value, which may be null, is passed in with the tag and a false
        /// required flag.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iAppId = _is.Read(this.iAppId, 0, false);
            this.vData = (global::System.Collections.Generic.List<byte>) _is.Read(this.vData, 1, false);
            this.sUAFilter = _is.Read(this.sUAFilter, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
            this.iShowTime = _is.Read(this.iShowTime, 4, false);
            this.sLiveRoomPopupKey = _is.Read(this.sLiveRoomPopupKey, 5, false);
            this.mpReportData = (global::System.Collections.Generic.Dictionary<string, string>) _is.Read(this.mpReportData, 6, false);
            this.iShowType = _is.Read(this.iShowType, 7, false);
            this.tExShow = (WindowExperimentShow) _is.Read(this.tExShow, 8, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iAppId, "iAppId");
            _disp.Display(vData, "vData");
            _disp.Display(sUAFilter, "sUAFilter");
            _disp.Display(lPid, "lPid");
            _disp.Display(iShowTime, "iShowTime");
            _disp.Display(sLiveRoomPopupKey, "sLiveRoomPopupKey");
            _disp.Display(mpReportData, "mpReportData");
            _disp.Display(iShowType, "iShowType");
            _disp.Display(tExShow, "tExShow");
        }
    }
}
