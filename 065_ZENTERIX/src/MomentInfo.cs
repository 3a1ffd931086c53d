/*
 * Full record of one moment: ids, author nickname and icon, title, text and HTML body, counters,
 * comments, video data, keyword, cover, tag and plate lists, attachments, decorations and several
 * integer codes. Its twenty-seven properties map one-to-one onto Jce tags 0 to 26 in declaration
 * order. WriteTo writes them in that order, ReadFrom reads each tag as optional and reassigns the
 * property, and Display prints them. MCard and MomentContentRsp both embed this type, so changing
 * its tag layout affects both of those messages.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentInfo : JceStruct
    {
        /// <summary>
        /// lMomId at tag 0 is a 64-bit id. MomentContentReq sends a field of the same name.
        /// </summary>
        private long _lMomId = 0L;
        public long lMomId
        {
            get { return _lMomId; }
            set { _lMomId = value; }
        }

        private int _iType = (int)0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        private long _lUid = 0L;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private string _sIconUrl = "";
        public string sIconUrl
        {
            get { return _sIconUrl; }
            set { _sIconUrl = value; }
        }

        private string _sTitle = "";
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        private string _sContent = "";
        public string sContent
        {
            get { return _sContent; }
            set { _sContent = value; }
        }

        /// <summary>
        /// iFavorCount, iCommentCount, iShareCount, iBrowseCount and iStepOnCount are signed 32-bit
        /// values with no range check. Negatives are accepted, and unchecked increments past
        /// Int32.MaxValue wrap.
        /// </summary>
        private int _iFavorCount = 0;
        public int iFavorCount
        {
            get { return _iFavorCount; }
            set { _iFavorCount = value; }
        }

        private int _iCommentCount = 0;
        public int iCommentCount
        {
            get { return _iCommentCount; }
            set { _iCommentCount = value; }
        }

        private int _iShareCount = 0;
        public int iShareCount
        {
            get { return _iShareCount; }
            set { _iShareCount = value; }
        }

        /// <summary>
        /// vComment carries CommentInfo entries at tag 10, separate from iCommentCount at tag 8.
        /// Nothing here keeps the count equal to the list length, so three comments may arrive with
        /// a count of 120.
        /// </summary>
        public List<CommentInfo> vComment { get; set; }

        private int _iCTime = 0;
        public int iCTime
        {
            get { return _iCTime; }
            set { _iCTime = value; }
        }

        private int _iStatus = 0;
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        private int _iOpt = 0;
        public int iOpt
        {
            get { return _iOpt; }
            set { _iOpt = value; }
        }

        /// <summary>
        /// tVideoInfo at tag 14 is the same VideoInfo type that GetVideoViewLimitInfoRsp carries at
        /// tag 4.
        /// </summary>
        public VideoInfo tVideoInfo { get; set; }

        /// <summary>
        /// vKeyWord, vCoverUrl, vTags and vBelongPlate have no initializer and start null, as do
        /// the other list and object members.
        /// </summary>
        public List<string> vKeyWord { get; set; }

        private int _iHasDraw = 0;
        public int iHasDraw
        {
            get { return _iHasDraw; }
            set { _iHasDraw = value; }
        }

        public List<string> vCoverUrl { get; set; }

        /// <summary>
        /// sHtmlDoc at tag 18 is a separate string from sContent at tag 6. Both start empty.
        /// </summary>
        private string _sHtmlDoc = "";
        public string sHtmlDoc
        {
            get { return _sHtmlDoc; }
            set { _sHtmlDoc = value; }
        }

        public List<string> vTags { get; set; }

        public List<string> vBelongPlate { get; set; }

        private int _iBrowseCount = 0;
        public int iBrowseCount
        {
            get { return _iBrowseCount; }
            set { _iBrowseCount = value; }
        }

        private int _iCardType = 0;
        public int iCardType
        {
            get { return _iCardType; }
            set { _iCardType = value; }
        }

        /// <summary>
        /// vMomentAttachment at tag 23 holds MomentAttachment entries, each with its own nested
        /// media, mention and byte payloads.
        /// </summary>
        public List<MomentAttachment> vMomentAttachment { get; set; }

        private int _iStepOnCount = (int)0;
        public int iStepOnCount
        {
            get { return _iStepOnCount; }
            set { _iStepOnCount = value; }
        }

        /// <summary>
        /// iUserOpt at tag 25 is stored apart from iOpt at tag 13. The two are separate integers on
        /// the wire.
        /// </summary>
        private int _iUserOpt = 0;
        public int iUserOpt
        {
            get { return _iUserOpt; }
            set { _iUserOpt = value; }
        }

        /// <summary>
        /// vMomentDecoration at tag 26 is the highest tag in use. A new field needs the same new
        /// tag in WriteTo, ReadFrom and Display.
        /// </summary>
        public List<MomentDecorationItem> vMomentDecoration { get; set; }

        /// <summary>
        /// Writes follow ascending tag order, the same sequence in which ReadFrom requests the
        /// tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMomId, 0);
            _os.Write(iType, 1);
            _os.Write(lUid, 2);
            _os.Write(sNickName, 3,true);
            _os.Write(sIconUrl, 4,true);
            _os.Write(sTitle, 5,true);
            _os.Write(sContent, 6,true);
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
            _os.Write(sHtmlDoc, 18,true);
            _os.Write(vTags, 19);
            _os.Write(vBelongPlate, 20);
            _os.Write(iBrowseCount, 21);
            _os.Write(iCardType, 22);
            _os.Write(vMomentAttachment, 23);
            _os.Write(iStepOnCount, 24);
            _os.Write(iUserOpt, 25);
            _os.Write(vMomentDecoration, 26);
        }

        /// <summary>
        /// Every read passes the current value with required set to false, so a missing tag leaves
        /// the property as it was. For example, reading a stream that stops after tag 22 into a
        /// fresh instance leaves iStepOnCount and iUserOpt at 0, and vMomentAttachment and
        /// vMomentDecoration null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lMomId = _is.Read(this.lMomId, 0, false);
            iType = _is.Read(this.iType, 1, false);
            lUid = _is.Read(this.lUid, 2, false);
            sNickName = _is.Read(this.sNickName, 3, false);
            sIconUrl = _is.Read(this.sIconUrl, 4, false);
            sTitle = _is.Read(this.sTitle, 5, false);
            sContent = _is.Read(this.sContent, 6, false);
            iFavorCount = _is.Read(this.iFavorCount, 7, false);
            iCommentCount = _is.Read(this.iCommentCount, 8, false);
            iShareCount = _is.Read(this.iShareCount, 9, false);
            vComment = (List<CommentInfo>)_is.Read(this.vComment, 10, false);
            iCTime = _is.Read(this.iCTime, 11, false);
            iStatus = _is.Read(this.iStatus, 12, false);
            iOpt = _is.Read(this.iOpt, 13, false);
            tVideoInfo = (VideoInfo)_is.Read(this.tVideoInfo, 14, false);
            vKeyWord = (List<string>)_is.Read(this.vKeyWord, 15, false);
            iHasDraw = _is.Read(this.iHasDraw, 16, false);
            vCoverUrl = (List<string>)_is.Read(this.vCoverUrl, 17, false);
            sHtmlDoc = _is.Read(this.sHtmlDoc, 18, false);
            vTags = (List<string>)_is.Read(this.vTags, 19, false);
            vBelongPlate = (List<string>)_is.Read(this.vBelongPlate, 20, false);
            iBrowseCount = _is.Read(this.iBrowseCount, 21, false);
            iCardType = _is.Read(this.iCardType, 22, false);
            vMomentAttachment = (List<MomentAttachment>)_is.Read(this.vMomentAttachment, 23, false);
            iStepOnCount = _is.Read(this.iStepOnCount, 24, false);
            iUserOpt = _is.Read(this.iUserOpt, 25, false);
            vMomentDecoration = (List<MomentDecorationItem>)_is.Read(this.vMomentDecoration, 26, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lMomId, "lMomId");
            _ds.Display(this.iType, "iType");
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNickName, "sNickName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.sContent, "sContent");
            _ds.Display(this.iFavorCount, "iFavorCount");
            _ds.Display(this.iCommentCount, "iCommentCount");
            _ds.Display(this.iShareCount, "iShareCount");
            _ds.Display(this.vComment, "vComment");
            _ds.Display(this.iCTime, "iCTime");
            _ds.Display(this.iStatus, "iStatus");
            _ds.Display(this.iOpt, "iOpt");
            _ds.Display(this.tVideoInfo, "tVideoInfo");
            _ds.Display(this.vKeyWord, "vKeyWord");
            _ds.Display(this.iHasDraw, "iHasDraw");
            _ds.Display(this.vCoverUrl, "vCoverUrl");
            _ds.Display(this.sHtmlDoc, "sHtmlDoc");
            _ds.Display(this.vTags, "vTags");
            _ds.Display(this.vBelongPlate, "vBelongPlate");
            _ds.Display(this.iBrowseCount, "iBrowseCount");
            _ds.Display(this.iCardType, "iCardType");
            _ds.Display(this.vMomentAttachment, "vMomentAttachment");
            _ds.Display(this.iStepOnCount, "iStepOnCount");
            _ds.Display(this.iUserOpt, "iUserOpt");
            _ds.Display(this.vMomentDecoration, "vMomentDecoration");
        }
    }
}
