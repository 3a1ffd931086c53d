/*
 * Holds one record and serializes it as Jce tags 0 through 11. The record has two long ids, a
 * timestamp, sent-item and gift-box counts, a nested list of GiftItemInfo, three strings and a
 * nested GiftChipInfo. WriteTo and ReadFrom pair each property with the same tag, which is what
 * lets a written record be read back unchanged. Display walks the fields in that same order.
 * UserPrizeRecordListRsp carries a list of these records, so each one appears nested inside that
 * reply.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PrizeRecord : JceStruct
    {
        long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        int _iTimeStamp = 0;
        public int iTimeStamp
        {
            get { return _iTimeStamp; }
            set { _iTimeStamp = value; }
        }
        int _iSendItemType = 0;
        public int iSendItemType
        {
            get { return _iSendItemType; }
            set { _iSendItemType = value; }
        }
        int _iSendItemCount = 0;
        public int iSendItemCount
        {
            get { return _iSendItemCount; }
            set { _iSendItemCount = value; }
        }
        int _iGiftBoxType = 0;
        public int iGiftBoxType
        {
            get { return _iGiftBoxType; }
            set { _iGiftBoxType = value; }
        }
        int _iGiftBoxCount = 0;
        public int iGiftBoxCount
        {
            get { return _iGiftBoxCount; }
            set { _iGiftBoxCount = value; }
        }
        /// <summary>
        /// This auto-property has no initializer, so it is null on a new object until it is
        /// assigned or filled by ReadFrom. The scalar and string fields instead start at 0 and an
        /// empty string.
        /// </summary>
        public List<GiftItemInfo> vRecvItem { get; set; }
       
        string _sSendName = "";
        public string sSendName
        {
            get { return _sSendName; }
            set { _sSendName = value; }
        }
       
        string _sRecvName = "";
        public string sRecvName
        {
            get { return _sRecvName; }
            set { _sRecvName = value; }
        }
       
        string _sPayId = "";
        public string sPayId
        {
            get { return _sPayId; }
            set { _sPayId = value; }
        }
        /// <summary>
        /// Like vRecvItem, this is null on a new object until assigned or read from tag 11.
        /// </summary>
        public GiftChipInfo tChipInfo { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(iTimeStamp, 2);
            _os.Write(iSendItemType, 3);
            _os.Write(iSendItemCount, 4);
            _os.Write(iGiftBoxType, 5);
            _os.Write(iGiftBoxCount, 6);
            // The list goes out under tag 7, with each GiftItemInfo written through its own
            // WriteTo. Inside this record, each element therefore carries that type's tags 0 to 2.
            _os.Write(vRecvItem, 7);
            // Strings take a third false argument that the integer writes lack. Tags 8 to 10 are
            // read back as strings in the same order.
            _os.Write(sSendName, 8, false);
            _os.Write(sRecvName, 9, false);
            _os.Write(sPayId, 10, false);
            _os.Write(tChipInfo, 11);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iTimeStamp = _is.Read(iTimeStamp, 2, false);
            iSendItemType = _is.Read(iSendItemType, 3, false);
            iSendItemCount = _is.Read(iSendItemCount, 4, false);
            iGiftBoxType = _is.Read(iGiftBoxType, 5, false);
            iGiftBoxCount = _is.Read(iGiftBoxCount, 6, false);
            // The existing list, which may be null, is handed in as the value kept when tag 7 is
            // absent. The result is cast back to the list type before assignment.
            vRecvItem = (List<GiftItemInfo>)_is.Read<List<GiftItemInfo>>(vRecvItem, 7, false);
            sSendName = _is.Read(sSendName, 8, false);
            sRecvName = _is.Read(sRecvName, 9, false);
            sPayId = _is.Read(sPayId, 10, false);
            // Nested struct read with the same optional pattern under tag 11. A record without
            // that tag keeps whatever tChipInfo held before the call.
            tChipInfo = (GiftChipInfo)_is.Read<GiftChipInfo>(tChipInfo, 11, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDis = new JceDisplayer(_os, _level);
            jceDis.Display(lUid, "lUid");
            jceDis.Display(lPid, "lPid");
            jceDis.Display(iTimeStamp, "iTimeStamp");
            jceDis.Display(iSendItemType, "iSendItemType");
            jceDis.Display(iSendItemCount, "iSendItemCount");
            jceDis.Display(iGiftBoxType, "iGiftBoxType");
            jceDis.Display(iGiftBoxCount, "iGiftBoxCount");
            jceDis.Display<GiftItemInfo>(vRecvItem, "vRecvItem");
            jceDis.Display(sSendName, "sSendName");
            jceDis.Display(sRecvName, "sRecvName");
            jceDis.Display(sPayId, "sPayId");
            jceDis.Display<GiftChipInfo>(tChipInfo, "tChipInfo");
        }
    }
}
