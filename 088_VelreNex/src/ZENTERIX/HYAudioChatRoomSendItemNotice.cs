/*
 * Describes an item sent from one user to another in an audio chat room. It is a Jce structure
 * with ten fields under tags 0 to 9: sender and recipient uid and nick, item type, count, count by
 * group, group, a pay id and the room owner's uid. WriteTo emits the fields in tag order, ReadFrom
 * restores each one as optional, and Display prints them in the same order for logging.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class HYAudioChatRoomSendItemNotice : JceStruct
    {
        public long lSenderUid { get { return _lSenderUid; } set { _lSenderUid = value; } }
        /// <summary>
        /// The uids are 64-bit and default to 0, which is the value a fresh instance keeps when the
        /// stream omits the tag.
        /// </summary>
        private long _lSenderUid = default;
        public string sSenderNick { get { return _sSenderNick; } set { _sSenderNick = value; } }
        private string _sSenderNick = "";
        public long lRecipientUid { get { return _lRecipientUid; } set { _lRecipientUid = value; } }
        private long _lRecipientUid = default;
        public string sRecipientNick { get { return _sRecipientNick; } set { _sRecipientNick = value; } }
        private string _sRecipientNick = "";
        public int iItemType { get { return _iItemType; } set { _iItemType = value; } }
        private int _iItemType = default;
        public int iItemCount { get { return _iItemCount; } set { _iItemCount = value; } }
        private int _iItemCount = default;
        /// <summary>
        /// The counts are plain ints, and nothing here relates iItemCount to iItemCountByGroup or
        /// iItemGroup, so whoever fills the notice must keep those fields consistent.
        /// </summary>
        public int iItemCountByGroup { get { return _iItemCountByGroup; } set { _iItemCountByGroup = value; } }
        private int _iItemCountByGroup = default;
        public int iItemGroup { get { return _iItemGroup; } set { _iItemGroup = value; } }
        private int _iItemGroup = default;
        public string sPayId { get { return _sPayId; } set { _sPayId = value; } }
        private string _sPayId = "";
        public long lRoomOwnerUid { get { return _lRoomOwnerUid; } set { _lRoomOwnerUid = value; } }
        private long _lRoomOwnerUid = default;


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lSenderUid, 0);
            _os.Write(this.sSenderNick, 1, false);
            _os.Write(this.lRecipientUid, 2);
            _os.Write(this.sRecipientNick, 3, false);
            _os.Write(this.iItemType, 4);
            _os.Write(this.iItemCount, 5);
            _os.Write(this.iItemCountByGroup, 6);
            _os.Write(this.iItemGroup, 7);
            _os.Write(this.sPayId, 8, false);
            // Any field added later needs a new tag number, and that number must be used
            // identically in WriteTo and ReadFrom.
            _os.Write(this.lRoomOwnerUid, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // For example, a stream that carries only tags 0 and 4 gives a fresh instance a sender
            // uid and an item type, and every other field stays at 0 or an empty string.
            this.lSenderUid = _is.Read(this.lSenderUid, 0, false);
            this.sSenderNick = _is.Read(this.sSenderNick, 1, false);
            this.lRecipientUid = _is.Read(this.lRecipientUid, 2, false);
            this.sRecipientNick = _is.Read(this.sRecipientNick, 3, false);
            this.iItemType = _is.Read(this.iItemType, 4, false);
            this.iItemCount = _is.Read(this.iItemCount, 5, false);
            this.iItemCountByGroup = _is.Read(this.iItemCountByGroup, 6, false);
            this.iItemGroup = _is.Read(this.iItemGroup, 7, false);
            this.sPayId = _is.Read(this.sPayId, 8, false);
            this.lRoomOwnerUid = _is.Read(this.lRoomOwnerUid, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lSenderUid, "lSenderUid");
            _ds.Display(this.sSenderNick, "sSenderNick");
            _ds.Display(this.lRecipientUid, "lRecipientUid");
            _ds.Display(this.sRecipientNick, "sRecipientNick");
            _ds.Display(this.iItemType, "iItemType");
            _ds.Display(this.iItemCount, "iItemCount");
            _ds.Display(this.iItemCountByGroup, "iItemCountByGroup");
            _ds.Display(this.iItemGroup, "iItemGroup");
            _ds.Display(this.sPayId, "sPayId");
            _ds.Display(this.lRoomOwnerUid, "lRoomOwnerUid");
        }
    }
}
