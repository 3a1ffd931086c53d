/*
 * Three JCE structs for an update exchange: a request with a user id, system info, an md5, an int
 * locale field and two maps; a response saying whether and how to update, with version, URLs, md5s
 * and a list of download links; and a report of the update result. Most members wrap private
 * backing fields that start at 0 or an empty string, so those read back as empty rather than null
 * unless set to null. In each type, WriteTo, ReadFrom and Display list fields in tag order.
 * ReadFrom treats every tag as optional, so a missing tag leaves the current value. The response
 * type is also embedded in UpdateParam at tag 8.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetMobileUpdateInfoReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// tId and the two maps below have no initializer and start null; that null is what
        /// ReadFrom hands the stream as the fallback for tags 0, 6 and 7.
        /// </summary>
        public UserId tId { get; set; }
        /// <summary>
        /// Backing fields with empty-string initializers give the string properties non-null
        /// defaults, which ReadFrom then passes as fallbacks for absent tags.
        /// </summary>
        private string _sSystemMobileInfo = "";
        public string sSystemMobileInfo
        {
            get
            {
                return this._sSystemMobileInfo;
            }
            set
            {
                this._sSystemMobileInfo = value;
            }
        }
        private string _sMd5 = "";
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }
        /// <summary>
        /// Sent as a plain int at tag 3; it is 0 by default.
        /// </summary>
        private int _iLCID = 0;
        public int iLCID
        {
            get
            {
                return this._iLCID;
            }
            set
            {
                this._iLCID = value;
            }
        }

        /// <summary>
        /// These maps go out at tags 6 and 7, so this struct writes nothing at tags 4 and 5, and a
        /// peer must use the same numbers to find them.
        /// </summary>
        public Dictionary<string, string> mpDynamicScript { get; set; }
        public Dictionary<string, int> mpVariableType { get; set; }

        #region IJceStruct
        /// <summary>
        /// 把对象写入流
        /// </summary>
        /// <param name="_os">输出流</param>
        public override void WriteTo(JceOutputStream _os)
        {
            // Write order is tags 0, 1, 2, 3, 6, 7. Renumbering on one side only would put the
            // maps under tags the other side does not read.
            _os.Write(this.tId, 0);
            _os.Write(this.sSystemMobileInfo, 1, true);
            _os.Write(this.sMd5, 2, true);
            _os.Write(this.iLCID, 3);
            _os.Write(this.mpDynamicScript, 6);
            _os.Write(this.mpVariableType, 7);
        }

        /// <summary>
        /// 从流中读取对象
        /// </summary>
        /// <param name="_is">输入流</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // The result is cast back to UserId, and the current tId is passed in as the value to
            // keep when tag 0 is absent.
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.sSystemMobileInfo = _is.Read(this.sSystemMobileInfo, 1, false);
            this.sMd5 = _is.Read(this.sMd5, 2, false);
            this.iLCID = _is.Read(this.iLCID, 3, false);
            this.mpDynamicScript = (Dictionary<string, string>)_is.Read(this.mpDynamicScript, 6, false);
            this.mpVariableType = (Dictionary<string, int>)_is.Read(this.mpVariableType, 7, false);
        }

        #endregion IJceStruct

        #region Object Displayer
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="_os">显示的流</param>
        /// <param name="_level">显示级别</param>
        public override void Display(StringBuilder _os, int _level)
        {
            // Appends a readable dump of each field to the caller's StringBuilder at the given
            // level. The labels here are text only and play no part in the wire format.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.sSystemMobileInfo, "sSystemMobileInfo");
            _ds.Display(this.sMd5, "sMd5");
            _ds.Display(this.iLCID, "iLCID");
            _ds.Display(this.mpDynamicScript, "mpDynamicScript");
            _ds.Display(this.mpVariableType, "mpVariableType");
        }
        #endregion Object Displayer
    }

    public sealed class GetMobileUpdateInfoRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iIsUpdate and iIsUpdateType are plain ints at tags 0 and 1; this struct gives no meaning
        /// to particular values and leaves that to callers.
        /// </summary>
        private int _iIsUpdate = 0;
        public int iIsUpdate
        {
            get
            {
                return this._iIsUpdate;
            }
            set
            {
                this._iIsUpdate = value;
            }
        }
        private int _iIsUpdateType = 0;
        public int iIsUpdateType
        {
            get
            {
                return this._iIsUpdateType;
            }
            set
            {
                this._iIsUpdateType = value;
            }
        }

        private string _sInfo = "";
        public string sInfo
        {
            get
            {
                return this._sInfo;
            }
            set
            {
                this._sInfo = value;
            }
        }
        private string _sNewVersion = "";
        public string sNewVersion
        {
            get
            {
                return this._sNewVersion;
            }
            set
            {
                this._sNewVersion = value;
            }
        }
        private string _sAppUrl = "";
        public string sAppUrl
        {
            get
            {
                return this._sAppUrl;
            }
            set
            {
                this._sAppUrl = value;
            }
        }
        private int _iTipType = 0;
        public int iTipType
        {
            get
            {
                return this._iTipType;
            }
            set
            {
                this._iTipType = value;
            }
        }
        /// <summary>
        /// sMd5 at tag 6 and sFileMd5 at tag 9 are separate strings; nothing here compares them or
        /// checks their format.
        /// </summary>
        private string _sMd5 = "";
        public string sMd5
        {
            get
            {
                return this._sMd5;
            }
            set
            {
                this._sMd5 = value;
            }
        }
        /// <summary>
        /// ReportMobileUpdateResultReq has an iRuleId of the same type, so a value received here
        /// can be sent back there unchanged.
        /// </summary>
        private int _iRuleId = 0;
        public int iRuleId
        {
            get
            {
                return this._iRuleId;
            }
            set
            {
                this._iRuleId = value;
            }
        }
        private int _iVersionCode = 0;
        public int iVersionCode
        {
            get
            {
                return this._iVersionCode;
            }
            set
            {
                this._iVersionCode = value;
            }
        }
        private string _sFileMd5 = "";
        public string sFileMd5
        {
            get
            {
                return this._sFileMd5;
            }
            set
            {
                this._sFileMd5 = value;
            }
        }
        private int _iIsSilenceDown = 0;
        public int iIsSilenceDown
        {
            get
            {
                return this._iIsSilenceDown;
            }
            set
            {
                this._iIsSilenceDown = value;
            }
        }
        /// <summary>
        /// This is the only member of this type without an initializer, so it is null on a new
        /// instance. ReadFrom passes that null as the tag 11 fallback, and WriteTo and Display
        /// receive it as it is.
        /// </summary>
        public List<string> vYunDownLoadLink { get; set; }

        #region IJceStruct
        /// <summary>
        /// 把对象写入流
        /// </summary>
        /// <param name="_os">输出流</param>
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 through 11 are contiguous here and appear in the same order as in ReadFrom
            // and Display.
            _os.Write(this.iIsUpdate, 0);
            _os.Write(this.iIsUpdateType, 1);
            _os.Write(this.sInfo, 2, true);
            _os.Write(this.sNewVersion, 3, true);
            _os.Write(this.sAppUrl, 4, true);
            _os.Write(this.iTipType, 5);
            _os.Write(this.sMd5, 6, true);
            _os.Write(this.iRuleId, 7);
            _os.Write(this.iVersionCode, 8);
            _os.Write(this.sFileMd5, 9, true);
            _os.Write(this.iIsSilenceDown, 10);
            _os.Write(this.vYunDownLoadLink, 11);
        }

        /// <summary>
        /// 从流中读取对象
        /// </summary>
        /// <param name="_is">输入流</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional, so a reply that fills only the first few tags leaves the rest
            // at 0 or an empty string, and vYunDownLoadLink at whatever it held before.
            this.iIsUpdate = _is.Read(this.iIsUpdate, 0, false);
            this.iIsUpdateType = _is.Read(this.iIsUpdateType, 1, false);
            this.sInfo = _is.Read(this.sInfo, 2, false);
            this.sNewVersion = _is.Read(this.sNewVersion, 3, false);
            this.sAppUrl = _is.Read(this.sAppUrl, 4, false);
            this.iTipType = _is.Read(this.iTipType, 5, false);
            this.sMd5 = _is.Read(this.sMd5, 6, false);
            this.iRuleId = _is.Read(this.iRuleId, 7, false);
            this.iVersionCode = _is.Read(this.iVersionCode, 8, false);
            this.sFileMd5 = _is.Read(this.sFileMd5, 9, false);
            this.iIsSilenceDown = _is.Read(this.iIsSilenceDown, 10, false);
            this.vYunDownLoadLink = (List<string>)_is.Read(this.vYunDownLoadLink, 11, false);
        }

        #endregion IJceStruct

        #region Object Displayer
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="_os">显示的流</param>
        /// <param name="_level">显示级别</param>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iIsUpdate, "iIsUpdate");
            _ds.Display(this.iIsUpdateType, "iIsUpdateType");
            _ds.Display(this.sInfo, "sInfo");
            _ds.Display(this.sNewVersion, "sNewVersion");
            _ds.Display(this.sAppUrl, "sAppUrl");
            _ds.Display(this.iTipType, "iTipType");
            _ds.Display(this.sMd5, "sMd5");
            _ds.Display(this.iRuleId, "iRuleId");
            _ds.Display(this.iVersionCode, "iVersionCode");
            _ds.Display(this.sFileMd5, "sFileMd5");
            _ds.Display(this.iIsSilenceDown, "iIsSilenceDown");
            _ds.Display(this.vYunDownLoadLink, "vYunDownLoadLink");
        }
        #endregion Object Displayer
    }

    public sealed class ReportMobileUpdateResultReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// tId starts null, as in the request type, while the other three fields default to 0 or an
        /// empty string.
        /// </summary>
        public UserId tId { get; set; }
        private int _iRuleId = 0;
        public int iRuleId
        {
            get
            {
                return this._iRuleId;
            }
            set
            {
                this._iRuleId = value;
            }
        }
        private int _iType = 0;
        public int iType
        {
            get
            {
                return this._iType;
            }
            set
            {
                this._iType = value;
            }
        }
        private string _sSystemMobileInfo = "";
        public string sSystemMobileInfo
        {
            get
            {
                return this._sSystemMobileInfo;
            }
            set
            {
                this._sSystemMobileInfo = value;
            }
        }

        #region IJceStruct
        /// <summary>
        /// 把对象写入流
        /// </summary>
        /// <param name="_os">输出流</param>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.iRuleId, 1);
            // iType is written as given; this type does not decide which values it takes.
            _os.Write(this.iType, 2);
            _os.Write(this.sSystemMobileInfo, 3, true);
        }

        /// <summary>
        /// 从流中读取对象
        /// </summary>
        /// <param name="_is">输入流</param>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.iRuleId = _is.Read(this.iRuleId, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
            this.sSystemMobileInfo = _is.Read(this.sSystemMobileInfo, 3, false);
        }

        #endregion IJceStruct

        #region Object Displayer
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="_os">显示的流</param>
        /// <param name="_level">显示级别</param>
        public override void Display(StringBuilder _os, int _level)
        {
            // Field order matches the tag order of WriteTo and ReadFrom, so the dump lines up with
            // the wire layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
                                                                                    _ds.Display(this.tId, "tId");
                                                                                                _ds.Display(this.iRuleId, "iRuleId");
                                                                                                _ds.Display(this.iType, "iType");
                                                                                                _ds.Display(this.sSystemMobileInfo, "sSystemMobileInfo");
                                    }
        #endregion Object Displayer
    }


}
