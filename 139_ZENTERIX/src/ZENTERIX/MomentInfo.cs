using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A social post with its counters, comments, attachments and decorations. It uses 32 wire
    /// tags, numbered 0 to 31 with no gaps, which match the declaration order.
    /// </summary>
    public sealed class MomentInfo : JceStruct{
        public MomentInfo(){
        }
        private long _lMomId;
        private int _iType;
        private long _lUid;
        private string _sNickName = "";
        private string _sIconUrl = "";
        private string _sTitle = "";
        private string _sContent = "";
        private int _iFavorCount;
        private int _iCommentCount;
        private int _iShareCount;
        private int _iCTime;
        private int _iStatus;
        private int _iOpt;
        private int _iHasDraw;
        private string _sHtmlDoc = "";
        private int _iBrowseCount;
        private int _iCardType;
        private int _iStepOnCount;
        private int _iUserOpt;
        private int _iTopStatus;
        private string _sTraceId = "";
        private string _sServerContext = "";
        public long lMomId {
            get{
                return _lMomId;
            } set{
                _lMomId = value;
            }
        }
        public int iType {
            get{
                return _iType;
            } set{
                _iType = value;
            }
        }
        public long lUid {
            get{
                return _lUid;
            } set{
                _lUid = value;
            }
        }
        public string sNickName {
            get{
                return _sNickName;
            } set{
                _sNickName = value;
            }
        }
        public string sIconUrl {
            get{
                return _sIconUrl;
            } set{
                _sIconUrl = value;
            }
        }
        public string sTitle {
            get{
                return _sTitle;
            } set{
                _sTitle = value;
            }
        }
        public string sContent {
            get{
                return _sContent;
            } set{
                _sContent = value;
            }
        }
        public int iFavorCount {
            get{
                return _iFavorCount;
            } set{
                _iFavorCount = value;
            }
        }
        public int iCommentCount {
            get{
                return _iCommentCount;
            } set{
                _iCommentCount = value;
            }
        }
        public int iShareCount {
            get{
                return _iShareCount;
            } set{
                _iShareCount = value;
            }
        }
        /// <summary>
        /// Like every list, map and struct member here, vComment has no initializer and is null
        /// until it is assigned or read.
        /// </summary>
        public List<CommentInfo> vComment { get; set;}
        /// <summary>
        /// iCTime is a 32-bit int, so any value carried in it must fit Int32.
        /// </summary>
        public int iCTime {
            get{
                return _iCTime;
            } set{
                _iCTime = value;
            }
        }
        public int iStatus {
            get{
                return _iStatus;
            } set{
                _iStatus = value;
            }
        }
        public int iOpt {
            get{
                return _iOpt;
            } set{
                _iOpt = value;
            }
        }
        public VideoInfo tVideoInfo { get; set;}
        public List<string> vKeyWord { get; set;}
        public int iHasDraw {
            get{
                return _iHasDraw;
            } set{
                _iHasDraw = value;
            }
        }
        public List<string> vCoverUrl { get; set;}
        public string sHtmlDoc {
            get{
                return _sHtmlDoc;
            } set{
                _sHtmlDoc = value;
            }
        }
        public List<string> vTags { get; set;}
        public List<string> vBelongPlate { get; set;}
        public int iBrowseCount {
            get{
                return _iBrowseCount;
            } set{
                _iBrowseCount = value;
            }
        }
        public int iCardType {
            get{
                return _iCardType;
            } set{
                _iCardType = value;
            }
        }
        public List<MomentAttachment> vMomentAttachment { get; set;}
        public int iStepOnCount {
            get{
                return _iStepOnCount;
            } set{
                _iStepOnCount = value;
            }
        }
        public int iUserOpt {
            get{
                return _iUserOpt;
            } set{
                _iUserOpt = value;
            }
        }
        public List<MomentDecorationItem> vMomentDecoration { get; set;}
        public int iTopStatus {
            get{
                return _iTopStatus;
            } set{
                _iTopStatus = value;
            }
        }
        public string sTraceId {
            get{
                return _sTraceId;
            } set{
                _sTraceId = value;
            }
        }
        /// <summary>
        /// Both mpServerContext on tag 29 and sServerContext on tag 31 exist. They are separate
        /// fields with their own tags, and setting one does not affect the other.
        /// </summary>
        public Dictionary<string, string> mpServerContext { get; set;}
        public Dictionary<string, string> mpExtInfo { get; set;}
        public string sServerContext {
            get{
                return _sServerContext;
            } set{
                _sServerContext = value;
            }
        }
        /// <summary>
        /// Write order follows the tags 0 to 31. Each tag must keep its field, because peers match
        /// by tag and not by position; adding a field means starting at 32.
        /// </summary>
        public override void WriteTo(JceOutputStream _os){
            _os.Write(lMomId, 0);
            _os.Write(iType, 1);
            _os.Write(lUid, 2);
            _os.Write(sNickName, 3, true);
            _os.Write(sIconUrl, 4, true);
            _os.Write(sTitle, 5, true);
            _os.Write(sContent, 6, true);
            _os.Write(iFavorCount, 7);
            _os.Write(iCommentCount, 8);
            _os.Write(iShareCount, 9);
            _os.Write(vComment, 10);
            _os.Write(iCTime, 11);
            _os.Write(iStatus, 12);
            _os.Write(iOpt, 13);
            _os.Write(tVideoInfo, 14);
            _os.Write(vKeyWord, 15);
            _os.Write(iHasDraw, 16);
            _os.Write(vCoverUrl, 17);
            _os.Write(sHtmlDoc, 18, true);
            _os.Write(vTags, 19);
            _os.Write(vBelongPlate, 20);
            _os.Write(iBrowseCount, 21);
            _os.Write(iCardType, 22);
            _os.Write(vMomentAttachment, 23);
            _os.Write(iStepOnCount, 24);
            _os.Write(iUserOpt, 25);
            _os.Write(vMomentDecoration, 26);
            _os.Write(iTopStatus, 27);
            _os.Write(sTraceId, 28, true);
            _os.Write(mpServerContext, 29);
            _os.Write(mpExtInfo, 30);
            _os.Write(sServerContext, 31, true);
        }
        /// <summary>
        /// Every read is marked not required, so an older or shorter record decodes cleanly. Absent
        /// counters stay 0, absent strings stay "", and absent lists, maps and structs keep their
        /// current value, which is null on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is){
            lMomId = _is.Read(lMomId, 0, false);
            iType = _is.Read(iType, 1, false);
            lUid = _is.Read(lUid, 2, false);
            sNickName = _is.Read(sNickName, 3, false);
            sIconUrl = _is.Read(sIconUrl, 4, false);
            sTitle = _is.Read(sTitle, 5, false);
            sContent = _is.Read(sContent, 6, false);
            iFavorCount = _is.Read(iFavorCount, 7, false);
            iCommentCount = _is.Read(iCommentCount, 8, false);
            iShareCount = _is.Read(iShareCount, 9, false);
            // The casts convert the general Read result to the declared generic type; the type
            // held under the tag must match that cast.
            vComment = (List<CommentInfo>)_is.Read(vComment, 10, false);
            iCTime = _is.Read(iCTime, 11, false);
            iStatus = _is.Read(iStatus, 12, false);
            iOpt = _is.Read(iOpt, 13, false);
            tVideoInfo = (VideoInfo)_is.Read(tVideoInfo, 14, false);
            vKeyWord = (List<string>)_is.Read(vKeyWord, 15, false);
            iHasDraw = _is.Read(iHasDraw, 16, false);
            vCoverUrl = (List<string>)_is.Read(vCoverUrl, 17, false);
            sHtmlDoc = _is.Read(sHtmlDoc, 18, false);
            vTags = (List<string>)_is.Read(vTags, 19, false);
            vBelongPlate = (List<string>)_is.Read(vBelongPlate, 20, false);
            iBrowseCount = _is.Read(iBrowseCount, 21, false);
            iCardType = _is.Read(iCardType, 22, false);
            vMomentAttachment = (List<MomentAttachment>)_is.Read(vMomentAttachment, 23, false);
            iStepOnCount = _is.Read(iStepOnCount, 24, false);
            iUserOpt = _is.Read(iUserOpt, 25, false);
            vMomentDecoration = (List<MomentDecorationItem>)_is.Read(vMomentDecoration, 26, false);
            iTopStatus = _is.Read(iTopStatus, 27, false);
            sTraceId = _is.Read(sTraceId, 28, false);
            mpServerContext = (Dictionary<string, string>)_is.Read(mpServerContext, 29, false);
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 30, false);
            sServerContext = _is.Read(sServerContext, 31, false);
        }
        /// <summary>
        /// Display lists the fields in tag order. A field added to WriteTo and ReadFrom also has to
        /// be added here or it will not be printed.
        /// </summary>
        public override void Display(StringBuilder _os, int _level){
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lMomId, "lMomId");
            _ds.Display(iType, "iType");
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sIconUrl, "sIconUrl");
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sContent, "sContent");
            _ds.Display(iFavorCount, "iFavorCount");
            _ds.Display(iCommentCount, "iCommentCount");
            _ds.Display(iShareCount, "iShareCount");
            _ds.Display(vComment, "vComment");
            _ds.Display(iCTime, "iCTime");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(iOpt, "iOpt");
            _ds.Display(tVideoInfo, "tVideoInfo");
            _ds.Display(vKeyWord, "vKeyWord");
            _ds.Display(iHasDraw, "iHasDraw");
            _ds.Display(vCoverUrl, "vCoverUrl");
            _ds.Display(sHtmlDoc, "sHtmlDoc");
            _ds.Display(vTags, "vTags");
            _ds.Display(vBelongPlate, "vBelongPlate");
            _ds.Display(iBrowseCount, "iBrowseCount");
            _ds.Display(iCardType, "iCardType");
            _ds.Display(vMomentAttachment, "vMomentAttachment");
            _ds.Display(iStepOnCount, "iStepOnCount");
            _ds.Display(iUserOpt, "iUserOpt");
            _ds.Display(vMomentDecoration, "vMomentDecoration");
            _ds.Display(iTopStatus, "iTopStatus");
            _ds.Display(sTraceId, "sTraceId");
            _ds.Display(mpServerContext, "mpServerContext");
            _ds.Display(mpExtInfo, "mpExtInfo");
            _ds.Display(sServerContext, "sServerContext");
        }
    }
}
