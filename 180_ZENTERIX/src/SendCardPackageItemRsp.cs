/*
 * Holds the reply to the item-send request and serializes it as Jce tags 0 to 12 with no gaps. It
 * echoes item type, count, grouping and presenter uid alongside pay-related codes, strings and a
 * message. Every field is an int, a long or a string with a default, so unlike the request there
 * is no nested struct that can be null. The tags differ from the request's for same-named values:
 * iItemType is tag 1 here but tag 4 in SendCardPackageItemReq, and lPresenterUid is tag 8 here but
 * tag 6 there. Values therefore cannot be matched between the two by tag number.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SendCardPackageItemRsp : JceStruct
    {
        /// <summary>
        /// Starts at 0, and because ReadFrom reads tag 0 as optional, a reply lacking that tag also
        /// leaves it at 0. A caller cannot tell that case apart from a code actually written as 0.
        /// </summary>
        int _iPayRespCode = 0;
        public int iPayRespCode
        {
            get { return _iPayRespCode; }
            set { _iPayRespCode = value; }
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
        
        /// <summary>
        /// This and the other string fields start as empty strings. An object that is never read
        /// therefore shows empty text rather than null in Display.
        /// </summary>
        string _strPayId = "";
        public string strPayId
        {
            get { return _strPayId; }
            set { _strPayId = value; }
        }
        
        string _strPayConfirmUrl = "";
        public string strPayConfirmUrl
        {
            get { return _strPayConfirmUrl; }
            set { _strPayConfirmUrl = value; }
        }
        
        string _strSendContent = "";
        public string strSendContent
        {
            get { return _strSendContent; }
            set { _strSendContent = value; }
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
        long _lPresenterUid = 0;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        
        string _sExpand = "";
        public string sExpand
        {
            get { return _sExpand; }
            set { _sExpand = value; }
        }
        
        string _strPayItemInfo = "";
        public string strPayItemInfo
        {
            get { return _strPayItemInfo; }
            set { _strPayItemInfo = value; }
        }
        int _iPayType = 0;
        public int iPayType
        {
            get { return _iPayType; }
            set { _iPayType = value; }
        }
        
        string _sMsg = "";
        public string sMsg
        {
            get { return _sMsg; }
            set { _sMsg = value; }
        }
        /// <summary>
        /// Writes all thirteen properties in declaration order with tags 0 to 12. Strings pass the
        /// extra false argument and numbers do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPayRespCode, 0);
            _os.Write(iItemType, 1);
            _os.Write(iItemCount, 2);
            _os.Write(strPayId, 3, false);
            _os.Write(strPayConfirmUrl, 4, false);
            _os.Write(strSendContent, 5, false);
            _os.Write(iItemCountByGroup, 6);
            _os.Write(iItemGroup, 7);
            _os.Write(lPresenterUid, 8);
            _os.Write(sExpand, 9, false);
            _os.Write(strPayItemInfo, 10, false);
            _os.Write(iPayType, 11);
            _os.Write(sMsg, 12, false);
        }
        /// <summary>
        /// Mirrors WriteTo tag for tag, with each read optional. A reply carrying, for example,
        /// only tags 0 and 3 updates just iPayRespCode and strPayId, and the rest keep their prior
        /// values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iPayRespCode = _is.Read(iPayRespCode, 0, false);
            iItemType = _is.Read(iItemType, 1, false);
            iItemCount = _is.Read(iItemCount, 2, false);
            strPayId = _is.Read(strPayId, 3, false);
            strPayConfirmUrl = _is.Read(strPayConfirmUrl, 4, false);
            strSendContent = _is.Read(strSendContent, 5, false);
            iItemCountByGroup = _is.Read(iItemCountByGroup, 6, false);
            iItemGroup = _is.Read(iItemGroup, 7, false);
            lPresenterUid = _is.Read(lPresenterUid, 8, false);
            sExpand = _is.Read(sExpand, 9, false);
            strPayItemInfo = _is.Read(strPayItemInfo, 10, false);
            // iPayType sits at tag 11 between two string tags. Swapping its tag with a string's
            // would make the reader expect the wrong kind of value there.
            iPayType = _is.Read(iPayType, 11, false);
            sMsg = _is.Read(sMsg, 12, false);
        }
        /// <summary>
        /// Prints each field by name in the same order as the tags, which makes it easy to line up
        /// a displayed reply with the wire layout.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display(iPayRespCode, "iPayRespCode");
            jceDis.Display(iItemType, "iItemType");
            jceDis.Display(iItemCount, "iItemCount");
            jceDis.Display(strPayId, "strPayId");
            jceDis.Display(strPayConfirmUrl, "strPayConfirmUrl");
            jceDis.Display(strSendContent, "strSendContent");
            jceDis.Display(iItemCountByGroup, "iItemCountByGroup");
            jceDis.Display(iItemGroup, "iItemGroup");
            jceDis.Display(lPresenterUid, "lPresenterUid");
            jceDis.Display(sExpand, "sExpand");
            jceDis.Display(strPayItemInfo, "strPayItemInfo");
            jceDis.Display(iPayType, "iPayType");
            jceDis.Display(sMsg, "sMsg");
        }
    }
}
