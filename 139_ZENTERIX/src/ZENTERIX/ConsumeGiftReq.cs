using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Wup Jce Struct ConsumeGiftReq.
    /// </summary>
    public sealed class ConsumeGiftReq : JceStruct
    {
        /// <summary>
        /// String fields start as empty strings, so a new request holds no null strings unless a
        /// caller assigns null through a setter. Numeric fields start at zero.
        /// </summary>
        private string _sPayId = "";
        private string _sSendContent = "";
        private long _lSid;
        private long _lSubSid;
        private int _iShowFreeitemInfo;
        private int _iItemType;
        private int _iItemCount;
        private long _lPresenterUid;
        private int _iPayPloy;
        private int _iFromType;
        private string _sExpand = "";
        private int _iTemplateType;
        private string _sPassport = "";
        private short _iEventType;
        private string _sSenderNick = "";
        private string _sPresenterNick = "";
        private string _sSign = "";
        private int _iUseType;
        private int _iMergeDeliver;
        private string _sCustomText = "";
        private string _sSrcType = "";

        /// <summary>
        /// tId, mapParam, vItemInfo, vItemRoute and tItemSize have no initializer and stay null
        /// until they are set or read.
        /// </summary>
        public UserId tId { get; set; }

        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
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

        /// <summary>
        /// iEventType is a short, unlike the other numeric codes, so tag 14 goes through the short
        /// overloads of Write and Read. Changing its type changes both overloads, and the peer must
        /// agree.
        /// </summary>
        public short iEventType
        {
            get { return _iEventType; }
            set { _iEventType = value; }
        }

        public System.Collections.Generic.Dictionary<string, string> mapParam { get; set; }

        public string sSenderNick
        {
            get { return _sSenderNick; }
            set { _sSenderNick = value; }
        }

        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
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

        public System.Collections.Generic.List<ItemCount> vItemInfo { get; set; }

        public System.Collections.Generic.List<ItemRoute> vItemRoute { get; set; }

        public ItemSize tItemSize { get; set; }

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
            // Tags 0 to 25 identify each field on the wire and must match the tags in ReadFrom and
            // on the peer. Renumbering or reusing a tag makes fields land in the wrong property on
            // the other side.
            _os.Write(this.tId, 0);
            _os.Write(this.lSid, 1);
            _os.Write(this.lSubSid, 2);
            _os.Write(this.iShowFreeitemInfo, 3);
            _os.Write(this.iItemType, 4);
            _os.Write(this.iItemCount, 5);
            _os.Write(this.lPresenterUid, 6);
            // Only the string fields pass the extra true argument. New string fields should pass
            // it too, so they are written the same way.
            _os.Write(this.sPayId, 7, true);
            _os.Write(this.sSendContent, 8, true);
            _os.Write(this.iPayPloy, 9);
            _os.Write(this.iFromType, 10);
            _os.Write(this.sExpand, 11, true);
            _os.Write(this.iTemplateType, 12);
            _os.Write(this.sPassport, 13, true);
            _os.Write(this.iEventType, 14);
            _os.Write(this.mapParam, 15);
            _os.Write(this.sSenderNick, 16, true);
            _os.Write(this.sPresenterNick, 17, true);
            _os.Write(this.sSign, 18, true);
            _os.Write(this.iUseType, 19);
            _os.Write(this.iMergeDeliver, 20);
            // The cast makes C# bind these two lists to the object overload of Write rather than
            // to any typed overload.
            _os.Write((object)this.vItemInfo, 21);
            _os.Write((object)this.vItemRoute, 22);
            _os.Write(this.tItemSize, 23);
            _os.Write(this.sCustomText, 24, true);
            _os.Write(this.sSrcType, 25, true);
        }

        /// <summary>
        /// Read from input stream.
        /// </summary>
        /// <param name='_is'>Input stream.</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every read passes the field's current value and false, so a tag missing from the
            // input leaves that field unchanged instead of failing. Reading into a reused instance
            // can therefore keep values left from earlier content.
            this.tId = (UserId) _is.Read<UserId>(this.tId, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.iShowFreeitemInfo = _is.Read(this.iShowFreeitemInfo, 3, false);
            this.iItemType = _is.Read(this.iItemType, 4, false);
            this.iItemCount = _is.Read(this.iItemCount, 5, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 6, false);
            this.sPayId = _is.Read(this.sPayId, 7, false);
            this.sSendContent = _is.Read(this.sSendContent, 8, false);
            this.iPayPloy = _is.Read(this.iPayPloy, 9, false);
            this.iFromType = _is.Read(this.iFromType, 10, false);
            this.sExpand = _is.Read(this.sExpand, 11, false);
            this.iTemplateType = _is.Read(this.iTemplateType, 12, false);
            this.sPassport = _is.Read(this.sPassport, 13, false);
            this.iEventType = _is.Read(this.iEventType, 14, false);
            // The current mapParam is the fallback, so when tag 15 is absent the existing
            // dictionary, or null, is kept.
            this.mapParam = (System.Collections.Generic.Dictionary<string, string>) _is.Read<System.Collections.Generic.Dictionary<string, string>>(this.mapParam, 15, false);
            this.sSenderNick = _is.Read(this.sSenderNick, 16, false);
            this.sPresenterNick = _is.Read(this.sPresenterNick, 17, false);
            this.sSign = _is.Read(this.sSign, 18, false);
            this.iUseType = _is.Read(this.iUseType, 19, false);
            this.iMergeDeliver = _is.Read(this.iMergeDeliver, 20, false);
            this.vItemInfo = (System.Collections.Generic.List<ItemCount>) _is.Read<System.Collections.Generic.List<ItemCount>>(this.vItemInfo, 21, false);
            this.vItemRoute = (System.Collections.Generic.List<ItemRoute>) _is.Read<System.Collections.Generic.List<ItemRoute>>(this.vItemRoute, 22, false);
            this.tItemSize = (ItemSize) _is.Read<ItemSize>(this.tItemSize, 23, false);
            this.sCustomText = _is.Read(this.sCustomText, 24, false);
            this.sSrcType = _is.Read(this.sSrcType, 25, false);
        }

        /// <summary>
        /// Write to StringBuilder.
        /// </summary>
        /// <param name='_os'>StringBuilder instance.</param>
        /// <param name='_level'>Level.</param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Labels are literal strings, so renaming a property leaves the log under the old name
            // unless the label is edited as well. Entries follow tag order, which makes the log
            // easy to line up with the wire layout.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.iShowFreeitemInfo, "iShowFreeitemInfo");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.sPayId, "sPayId");
            _ds.Display(this.sSendContent, "sSendContent");
            _ds.Display(this.iPayPloy, "iPayPloy");
            _ds.Display(this.iFromType, "iFromType");
            _ds.Display(this.sExpand, "sExpand");
            _ds.Display(this.iTemplateType, "iTemplateType");
            _ds.Display(this.sPassport, "sPassport");
            _ds.Display(this.iEventType, "iEventType");
            _ds.Display<string, string>(this.mapParam, "mapParam");
            _ds.Display(this.sSenderNick, "sSenderNick");
            _ds.Display(this.sPresenterNick, "sPresenterNick");
            _ds.Display(this.sSign, "sSign");
            _ds.Display(this.iUseType, "iUseType");
            _ds.Display(this.iMergeDeliver, "iMergeDeliver");
            _ds.Display<ItemCount>(this.vItemInfo, "vItemInfo");
            _ds.Display<ItemRoute>(this.vItemRoute, "vItemRoute");
            _ds.Display<ItemSize>(this.tItemSize, "tItemSize");
            _ds.Display(this.sCustomText, "sCustomText");
            _ds.Display(this.sSrcType, "sSrcType");
        }
    }
}
