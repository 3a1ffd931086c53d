/*
 * Carries a request to send an item and serializes it as Jce tags 0 to 23. The request holds an
 * item type and count, a presenter uid, sid and sub-sid values, plus pay, nickname, grouping,
 * token and passport data. Tag 8 is never written or read, so the numbering skips from 7 to 9.
 * WriteTo and ReadFrom must keep identical numbering, because the stream identifies each value by
 * its tag rather than by its position. Every read is optional, so absent tags leave the defaults
 * of 0, an empty string, or null for tId. Display prints every field in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SendCardPackageItemReq : JceStruct
    {
        /// <summary>
        /// The only nested struct here, written first under tag 0. It has no initializer and stays
        /// null until set or read.
        /// </summary>
        public UserId tId { get; set; }
        long _lSid = 0;
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }
        long _lSubSid = 0;
        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
        }
        int _iShowFreeitemInfo = 0;
        public int iShowFreeitemInfo
        {
            get { return _iShowFreeitemInfo; }
            set { _iShowFreeitemInfo = value; }
        }
        int _iItemType = 0;
        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }
        int _iItemCount = 0;
        public int iItemCount
        {
            get { return _iItemCount; }
            set { _iItemCount = value; }
        }
        long _lPresenterUid = 0;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
       
        string _sPayId = "";
        public string sPayId
        {
            get { return _sPayId; }
            set { _sPayId = value; }
        }
        
        string _sSendContent = "";
        public string sSendContent
        {
            get { return _sSendContent; }
            set { _sSendContent = value; }
        }
        
        string _sSenderNick = "";
        public string sSenderNick
        {
            get { return _sSenderNick; }
            set { _sSenderNick = value; }
        }
        
        string _sPresenterNick = "";
        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }
        int _iPayPloy = 0;
        public int iPayPloy
        {
            get { return _iPayPloy; }
            set { _iPayPloy = value; }
        }
        int _iItemCountByGroup = 0;
        public int iItemCountByGroup
        {
            get { return _iItemCountByGroup; }
            set { _iItemCountByGroup = value; }
        }
        int _iItemGroup = 0;
        public int iItemGroup
        {
            get { return _iItemGroup; }
            set { _iItemGroup = value; }
        }
        int _iSuperPupleLevel = 0;
        public int iSuperPupleLevel
        {
            get { return _iSuperPupleLevel; }
            set { _iSuperPupleLevel = value; }
        }
        int _iFromType = 0;
        public int iFromType
        {
            get { return _iFromType; }
            set { _iFromType = value; }
        }

        string _sExpand = "";
        public string sExpand
        {
            get { return _sExpand; }
            set { _sExpand = value; }
        }
        
        string _sToken = "";
        public string sToken
        {
            get { return _sToken; }
            set { _sToken = value; }
        }
        int _iTemplateType = 0;
        public int iTemplateType
        {
            get { return _iTemplateType; }
            set { _iTemplateType = value; }
        }
        
        string _sTokencaKey = "";
        public string sTokencaKey
        {
            get { return _sTokencaKey; }
            set { _sTokencaKey = value; }
        }
        
        string _sPassport = "";
        public string sPassport
        {
            get { return _sPassport; }
            set { _sPassport = value; }
        }
        /// <summary>
        /// Declared long, like lSid and lPresenterUid, so tag 22 is written and read through the
        /// long overloads rather than the int ones.
        /// </summary>
        long _iSenderShortSid = 0;
        public long iSenderShortSid
        {
            get { return _iSenderShortSid; }
            set { _iSenderShortSid = value; }
        }
        int _iPayByFreeItem = 0;
        public int iPayByFreeItem
        {
            get { return _iPayByFreeItem; }
            set { _iPayByFreeItem = value; }
        }
        /// <summary>
        /// Writes properties in ascending tag order from 0 to 23, leaving out 8. Integer and long
        /// fields pass just the value and tag, while strings pass an extra false.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(iShowFreeitemInfo, 3);
            _os.Write(iItemType, 4);
            _os.Write(iItemCount, 5);
            _os.Write(lPresenterUid, 6);
            // The next write uses tag 9, not 8. Any field given tag 8 later needs matching Write
            // and Read calls so both sides agree on what that tag holds.
            _os.Write(sPayId, 7, false);
            _os.Write(sSendContent, 9, false);
            _os.Write(sSenderNick, 10, false);
            _os.Write(sPresenterNick, 11, false);
            _os.Write(iPayPloy, 12);
            _os.Write(iItemCountByGroup, 13);
            _os.Write(iItemGroup, 14);
            _os.Write(iSuperPupleLevel, 15);
            _os.Write(iFromType, 16);
            _os.Write(sExpand, 17, false);
            _os.Write(sToken, 18, false);
            _os.Write(iTemplateType, 19);
            _os.Write(sTokencaKey, 20, false);
            _os.Write(sPassport, 21, false);
            _os.Write(iSenderShortSid, 22);
            _os.Write(iPayByFreeItem, 23);
        }
        /// <summary>
        /// Reads in the same order as WriteTo, again jumping from tag 7 to 9. Each call passes the
        /// property's current value and false, so a tag missing from the stream leaves that value
        /// as it was. For example, a stream holding only tags 0 and 4 changes just tId and
        /// iItemType, and every other property keeps its prior value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId, possibly null, is passed as the value to keep if tag 0 is absent.
            // The returned value is cast back to UserId.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lSid = _is.Read(lSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            iShowFreeitemInfo = _is.Read(iShowFreeitemInfo, 3, false);
            iItemType = _is.Read(iItemType, 4, false);
            iItemCount = _is.Read(iItemCount, 5, false);
            lPresenterUid = _is.Read(lPresenterUid, 6, false);
            sPayId = _is.Read(sPayId, 7, false);
            sSendContent = _is.Read(sSendContent, 9, false);
            sSenderNick = _is.Read(sSenderNick, 10, false);
            sPresenterNick = _is.Read(sPresenterNick, 11, false);
            iPayPloy = _is.Read(iPayPloy, 12, false);
            iItemCountByGroup = _is.Read(iItemCountByGroup, 13, false);
            iItemGroup = _is.Read(iItemGroup, 14, false);
            iSuperPupleLevel = _is.Read(iSuperPupleLevel, 15, false);
            iFromType = _is.Read(iFromType, 16, false);
            sExpand = _is.Read(sExpand, 17, false);
            sToken = _is.Read(sToken, 18, false);
            iTemplateType = _is.Read(iTemplateType, 19, false);
            sTokencaKey = _is.Read(sTokencaKey, 20, false);
            sPassport = _is.Read(sPassport, 21, false);
            // Read with the long overload to match the long written at tag 22 in WriteTo.
            iSenderShortSid = _is.Read(iSenderShortSid, 22, false);
            iPayByFreeItem = _is.Read(iPayByFreeItem, 23, false);
        }
        /// <summary>
        /// Display uses the generic overload for the nested tId and plain overloads for the rest,
        /// following tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display<UserId>(tId, "tId");
            jceDis.Display(lSid, "lSid");
            jceDis.Display(lSubSid, "lSubSid");
            jceDis.Display(iShowFreeitemInfo, "iShowFreeitemInfo");
            jceDis.Display(iItemType, "iItemType");
            jceDis.Display(iItemCount, "iItemCount");
            jceDis.Display(lPresenterUid, "lPresenterUid");
            jceDis.Display(sPayId, "sPayId");
            jceDis.Display(sSendContent, "sSendContent");
            jceDis.Display(sSenderNick, "sSenderNick");
            jceDis.Display(sPresenterNick, "sPresenterNick");
            jceDis.Display(iPayPloy, "iPayPloy");
            jceDis.Display(iItemCountByGroup, "iItemCountByGroup");
            jceDis.Display(iItemGroup, "iItemGroup");
            jceDis.Display(iSuperPupleLevel, "iSuperPupleLevel");
            jceDis.Display(iFromType, "iFromType");
            jceDis.Display(sExpand, "sExpand");
            jceDis.Display(sToken, "sToken");
            jceDis.Display(iTemplateType, "iTemplateType");
            jceDis.Display(sTokencaKey, "sTokencaKey");
            jceDis.Display(sPassport, "sPassport");
            jceDis.Display(iSenderShortSid, "iSenderShortSid");
            jceDis.Display(iPayByFreeItem, "iPayByFreeItem");
        }
    }
}
