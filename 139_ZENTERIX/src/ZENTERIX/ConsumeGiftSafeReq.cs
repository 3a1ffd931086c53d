using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Wup Jce Struct ConsumeGiftSafeReq.
    /// </summary>
    public sealed class ConsumeGiftSafeReq : JceStruct
    {
        /// <summary>
        /// Unlike ConsumeGiftReq, this request carries lRoomId and lHomeOwnerUid instead of lSid
        /// and lSubSid and adds iMultiSend. It drops the nick names, item lists and tItemSize. As a
        /// result, shared field names sit at different tags: sSign is 15 here and 18 there, and
        /// mapParam is 19 here and 15 there.
        /// </summary>
        private string _sPayId = "";
        private string _sSendContent = "";
        private long _lRoomId;
        private int _iShowFreeitemInfo;
        private int _iItemType;
        private int _iItemCount;
        private long _lPresenterUid;
        private long _lHomeOwnerUid;
        private int _iPayPloy;
        private int _iFromType;
        private string _sExpand = "";
        private int _iTemplateType;
        private string _sPassport = "";
        private short _iEventType;
        private string _sSign = "";
        private int _iUseType;
        private int _iMergeDeliver;
        private int _iMultiSend;
        private string _sCustomText = "";
        private string _sSrcType = "";

        /// <summary>
        /// tId and mapParam have no initializer and stay null until they are set or read, unlike
        /// the string fields.
        /// </summary>
        public UserId tId { get; set; }

        public long lRoomId
        {
            get { return _lRoomId; }
            set { _lRoomId = value; }
        }

        public int iShowFreeitemInfo
        {
            get { return _iShowFreeitemInfo; }
            set { _iShowFreeitemInfo = value; }
        }

        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }

        public int iItemCount
        {
            get { return _iItemCount; }
            set { _iItemCount = value; }
        }

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        public long lHomeOwnerUid
        {
            get { return _lHomeOwnerUid; }
            set { _lHomeOwnerUid = value; }
        }

        public string sPayId
        {
            get { return _sPayId; }
            set { _sPayId = value; }
        }

        public string sSendContent
        {
            get { return _sSendContent; }
            set { _sSendContent = value; }
        }

        public int iPayPloy
        {
            get { return _iPayPloy; }
            set { _iPayPloy = value; }
        }

        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value; }
        }

        public string sExpand
        {
            get { return _sExpand; }
            set { _sExpand = value; }
        }

        public int iTemplateType
        {
            get { return _iTemplateType; }
            set { _iTemplateType = value; }
        }

        public string sPassport
        {
            get { return _sPassport; }
            set { _sPassport = value; }
        }

        public short iEventType
        {
            get { return _iEventType; }
            set { _iEventType = value; }
        }

        public string sSign
        {
            get { return _sSign; }
            set { _sSign = value; }
        }

        public int iUseType
        {
            get { return _iUseType; }
            set { _iUseType = value; }
        }

        public int iMergeDeliver
        {
            get { return _iMergeDeliver; }
            set { _iMergeDeliver = value; }
        }

        public int iMultiSend
        {
            get { return _iMultiSend; }
            set { _iMultiSend = value; }
        }

        public System.Collections.Generic.Dictionary<string, string> mapParam { get; set; }

        public string sCustomText
        {
            get { return _sCustomText; }
            set { _sCustomText = value; }
        }

        public string sSrcType
        {
            get { return _sSrcType; }
            set { _sSrcType = value; }
        }

        /// <summary>
        /// Write to output stream.
        /// </summary>
        /// <param name='_os'>Output stream.</param>
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 to 21 must match ReadFrom and the peer. Tags 7 to 14 line up with
            // ConsumeGiftReq, but tags 1 to 6 and 15 onward do not, so copying serialization lines
            // between the two needs every tag rechecked.
            _os.Write(this.tId, 0);
            _os.Write(this.lRoomId, 1);
            _os.Write(this.iShowFreeitemInfo, 2);
            _os.Write(this.iItemType, 3);
            _os.Write(this.iItemCount, 4);
            _os.Write(this.lPresenterUid, 5);
            _os.Write(this.lHomeOwnerUid, 6);
            _os.Write(this.sPayId, 7, true);
            _os.Write(this.sSendContent, 8, true);
            _os.Write(this.iPayPloy, 9);
            _os.Write(this.iFromType, 10);
            _os.Write(this.sExpand, 11, true);
            _os.Write(this.iTemplateType, 12);
            _os.Write(this.sPassport, 13, true);
            _os.Write(this.iEventType, 14);
            _os.Write(this.sSign, 15, true);
            _os.Write(this.iUseType, 16);
            _os.Write(this.iMergeDeliver, 17);
            // iMultiSend appears only in this request, at tag 18. A new field takes an unused tag
            // rather than shifting the tags after it.
            _os.Write(this.iMultiSend, 18);
            _os.Write(this.mapParam, 19);
            _os.Write(this.sCustomText, 20, true);
            _os.Write(this.sSrcType, 21, true);
        }

        /// <summary>
        /// Read from input stream.
        /// </summary>
        /// <param name='_is'>Input stream.</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read falls back to the current value with false, so an absent tag keeps what
            // the field held. A new instance keeps empty strings, zeros, or null for tId and
            // mapParam.
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this.lRoomId = _is.Read(this.lRoomId, 1, false);
            this.iShowFreeitemInfo = _is.Read(this.iShowFreeitemInfo, 2, false);
            this.iItemType = _is.Read(this.iItemType, 3, false);
            this.iItemCount = _is.Read(this.iItemCount, 4, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 5, false);
            this.lHomeOwnerUid = _is.Read(this.lHomeOwnerUid, 6, false);
            this.sPayId = _is.Read(this.sPayId, 7, false);
            this.sSendContent = _is.Read(this.sSendContent, 8, false);
            this.iPayPloy = _is.Read(this.iPayPloy, 9, false);
            this.iFromType = _is.Read(this.iFromType, 10, false);
            this.sExpand = _is.Read(this.sExpand, 11, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 12, false);
            this.sPassport = _is.Read(this.sPassport, 13, false);
            this.iEventType = _is.Read(this.iEventType, 14, false);
            this.sSign = _is.Read(this.sSign, 15, false);
            this.iUseType = _is.Read(this.iUseType, 16, false);
            this.iMergeDeliver = _is.Read(this.iMergeDeliver, 17, false);
            this.iMultiSend = _is.Read(this.iMultiSend, 18, false);
            this.mapParam = (System.Collections.Generic.Dictionary<string, string>) _is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mapParam, 19, false);
            this.sCustomText = _is.Read(this.sCustomText, 20, false);
            this.sSrcType = _is.Read(this.sSrcType, 21, false);
        }

        /// <summary>
        /// Write to StringBuilder.
        /// </summary>
        /// <param name='_os'>StringBuilder instance.</param>
        /// <param name='_level'>Level.</param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Labels are literal strings and are not updated by property renames. Entries follow
            // tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lRoomId, "lRoomId");
            _ds.Display(this.iShowFreeitemInfo, "iShowFreeitemInfo");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.lHomeOwnerUid, "lHomeOwnerUid");
            _ds.Display(this.sPayId, "sPayId");
            _ds.Display(this.sSendContent, "sSendContent");
            _ds.Display(this.iPayPloy, "iPayPloy");
            _ds.Display(this.iFromType, "iFromType");
            _ds.Display(this.sExpand, "sExpand");
            _ds.Display(this.iTemplateType, "iTemplateType");
            _ds.Display(this.sPassport, "sPassport");
            _ds.Display(this.iEventType, "iEventType");
            _ds.Display(this.sSign, "sSign");
            _ds.Display(this.iUseType, "iUseType");
            _ds.Display(this.iMergeDeliver, "iMergeDeliver");
            _ds.Display(this.iMultiSend, "iMultiSend");
            _ds.Display<string, string>(this.mapParam, "mapParam");
            _ds.Display(this.sCustomText, "sCustomText");
            _ds.Display(this.sSrcType, "sSrcType");
        }
    }
}
