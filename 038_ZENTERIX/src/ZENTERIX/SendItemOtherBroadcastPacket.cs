/*
 * Holds one record of items sent from one user to another, and converts it to and from the Jce
 * tagged binary format, plus a readable text dump. WriteTo and ReadFrom must give each field the
 * same tag number so that a record written by one side reads back on the other. Display only
 * prints the fields, in that same order.
 */
using System.Collections.Generic;
using System.Text;

namespace ZENTERIX
{
    public sealed class SendItemOtherBroadcastPacket : Wup.Jce.JceStruct
    {
        public SendItemOtherBroadcastPacket() { }
        /// <summary>
        /// The number and text fields start at 0 and an empty string, so a read that skips a tag
        /// leaves these starting values in place.
        /// </summary>
        private long _lSendUid = 0;
        public long lSendUid { get { return _lSendUid; } set { _lSendUid = value; } }

        private long _lRecvPid = 0;
        public long lRecvPid { get { return _lRecvPid; } set { _lRecvPid = value; } }

        private long _lPayTime = 0;
        public long lPayTime { get { return _lPayTime; } set { _lPayTime = value; } }

        private string _sPayId = "";
        public string sPayId { get { return _sPayId; } set { _sPayId = value; } }

        private string _sSendNick = "";
        public string sSendNick { get { return _sSendNick; } set { _sSendNick = value; } }

        private string _sRecvNick = "";
        public string sRecvNick { get { return _sRecvNick; } set { _sRecvNick = value; } }

        private string _sSendAvatar = "";
        public string sSendAvatar { get { return _sSendAvatar; } set { _sSendAvatar = value; } }

        /// <summary>
        /// The two lists and two nested structs have no initializer, so they stay null until they
        /// are assigned or read.
        /// </summary>
        public List<ItemCount> vItemInfo { get; set; }

        public List<ItemRoute> vItemRoute { get; set; }

        public ItemSize tItemSize { get; set; }

        public NobleLevelInfo tNobleLevel { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Tag 2 is not used, so the tags run 0, 1, then 3 to 11. Changing any tag number
            // breaks reading of data already written.
            _os.Write(lSendUid, 0);
            _os.Write(lRecvPid, 1);
            _os.Write(lPayTime, 3);
            _os.Write(sPayId, 4, true);
            _os.Write(sSendNick, 5, true);
            _os.Write(sRecvNick, 6, true);
            _os.Write(sSendAvatar, 7, true);
            _os.Write(vItemInfo, 8);
            _os.Write(vItemRoute, 9);
            _os.Write(tItemSize, 10);
            _os.Write(tNobleLevel, 11);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every field is read with required set to false, so a message that lacks any tag
            // still parses.
            lSendUid = _is.Read(lSendUid, 0, false);
            lRecvPid = _is.Read(lRecvPid, 1, false);
            lPayTime = _is.Read(lPayTime, 3, false);
            sPayId = _is.Read(sPayId, 4, false);
            sSendNick = _is.Read(sSendNick, 5, false);
            sRecvNick = _is.Read(sRecvNick, 6, false);
            sSendAvatar = _is.Read(sSendAvatar, 7, false);
            // The current property value is passed in, and the result is cast back to the
            // property's type.
            vItemInfo = (List<ItemCount>)_is.Read(vItemInfo, 8, false);
            vItemRoute = (List<ItemRoute>)_is.Read(vItemRoute, 9, false);
            tItemSize = (ItemSize)_is.Read(tItemSize, 10, false);
            tNobleLevel = (NobleLevelInfo)_is.Read(tNobleLevel, 11, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Each value goes into the supplied builder at the given level, labeled with its
            // property name.
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lSendUid, "lSendUid");
            _ds.Display(lRecvPid, "lRecvPid");
            _ds.Display(lPayTime, "lPayTime");
            _ds.Display(sPayId, "sPayId");
            _ds.Display(sSendNick, "sSendNick");
            _ds.Display(sRecvNick, "sRecvNick");
            _ds.Display(sSendAvatar, "sSendAvatar");
            _ds.Display(vItemInfo, "vItemInfo");
            _ds.Display(vItemRoute, "vItemRoute");
            _ds.Display(tItemSize, "tItemSize");
            _ds.Display(tNobleLevel, "tNobleLevel");
        }
    }
}
