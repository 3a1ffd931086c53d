using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Wup Jce Struct ConsumeGiftSafeRsp.
    /// </summary>
    public sealed class ConsumeGiftSafeRsp : JceStruct
    {
        /// <summary>
        /// Tags 0 to 13 here match ConsumeGiftRsp field for field, with the same types.
        /// </summary>
        private int _iPayRespCode;
        private int _iItemType;
        private int _iItemCount;
        /// <summary>
        /// String fields start empty and numeric fields start at zero. When tag 12 is absent from
        /// the input, iPayTotal reads back as 0.
        /// </summary>
        private string _strPayId = "";
        private string _strPayConfirmUrl = "";
        private string _strSendContent = "";
        private long _lPresenterUid;
        private string _sExpand = "";
        private string _strPayItemInfo = "";
        private int _iPayType;
        private string _sSign = "";
        private string _sMsg = "";
        private int _iPayTotal;
        private int _iItemGroup;

        public int iPayRespCode
        {
            get { return _iPayRespCode; }
            set { _iPayRespCode = value; }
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

        public string strPayId
        {
            get { return _strPayId; }
            set { _strPayId = value; }
        }

        public string strPayConfirmUrl
        {
            get { return _strPayConfirmUrl; }
            set { _strPayConfirmUrl = value; }
        }

        public string strSendContent
        {
            get { return _strSendContent; }
            set { _strSendContent = value; }
        }

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        public string sExpand
        {
            get { return _sExpand; }
            set { _sExpand = value; }
        }

        public string strPayItemInfo
        {
            get { return _strPayItemInfo; }
            set { _strPayItemInfo = value; }
        }

        public int iPayType
        {
            get { return _iPayType; }
            set { _iPayType = value; }
        }

        public string sSign
        {
            get { return _sSign; }
            set { _sSign = value; }
        }

        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }

        public int iPayTotal
        {
            get { return _iPayTotal; }
            set { _iPayTotal = value; }
        }

        public int iItemGroup
        {
            get { return _iItemGroup; }
            set { _iItemGroup = value; }
        }

        /// <summary>
        /// Write to output stream.
        /// </summary>
        /// <param name='_os'>Output stream.</param>
        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers are fixed by the peer and must match ReadFrom. Only the string fields
            // pass the extra true argument.
            _os.Write(this.iPayRespCode, 0);
            _os.Write(this.iItemType, 1);
            _os.Write(this.iItemCount, 2);
            _os.Write(this.strPayId, 3, true);
            _os.Write(this.strPayConfirmUrl, 4, true);
            _os.Write(this.strSendContent, 5, true);
            _os.Write(this.lPresenterUid, 6);
            _os.Write(this.sExpand, 7, true);
            _os.Write(this.strPayItemInfo, 8, true);
            _os.Write(this.iPayType, 9);
            _os.Write(this.sSign, 10, true);
            _os.Write(this.sMsg, 11, true);
            _os.Write(this.iPayTotal, 12);
            _os.Write(this.iItemGroup, 13);
        }

        /// <summary>
        /// Read from input stream.
        /// </summary>
        /// <param name='_is'>Input stream.</param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Reads pass the current value and false, so a field whose tag is missing keeps its
            // prior value instead of raising an error.
            this.iPayRespCode = _is.Read(this.iPayRespCode, 0, false);
            this.iItemType = _is.Read(this.iItemType, 1, false);
            this.iItemCount = _is.Read(this.iItemCount, 2, false);
            this.strPayId = _is.Read(this.strPayId, 3, false);
            this.strPayConfirmUrl = _is.Read(this.strPayConfirmUrl, 4, false);
            this.strSendContent = _is.Read(this.strSendContent, 5, false);
            this.lPresenterUid = _is.Read(this.lPresenterUid, 6, false);
            this.sExpand = _is.Read(this.sExpand, 7, false);
            this.strPayItemInfo = _is.Read(this.strPayItemInfo, 8, false);
            this.iPayType = _is.Read(this.iPayType, 9, false);
            this.sSign = _is.Read(this.sSign, 10, false);
            this.sMsg = _is.Read(this.sMsg, 11, false);
            this.iPayTotal = _is.Read(this.iPayTotal, 12, false);
            this.iItemGroup = _is.Read(this.iItemGroup, 13, false);
        }

        /// <summary>
        /// Write to StringBuilder.
        /// </summary>
        /// <param name='_os'>StringBuilder instance.</param>
        /// <param name='_level'>Level.</param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Logged names are literal strings, so renaming a property needs a matching label
            // change. Entries follow tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iPayRespCode, "iPayRespCode");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.strPayId, "strPayId");
            _ds.Display(this.strPayConfirmUrl, "strPayConfirmUrl");
            _ds.Display(this.strSendContent, "strSendContent");
            _ds.Display(this.lPresenterUid, "lPresenterUid");
            _ds.Display(this.sExpand, "sExpand");
            _ds.Display(this.strPayItemInfo, "strPayItemInfo");
            _ds.Display(this.iPayType, "iPayType");
            _ds.Display(this.sSign, "sSign");
            _ds.Display(this.sMsg, "sMsg");
            _ds.Display(this.iPayTotal, "iPayTotal");
            _ds.Display(this.iItemGroup, "iItemGroup");
        }
    }
}
