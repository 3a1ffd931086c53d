/*
 * Carries an activity-effect broadcast as a Jce struct of nine fields with tags 0 to 8. WriteTo,
 * ReadFrom and Display all handle the fields in that same tag order. Numbers start at 0 and
 * strings at "".
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// msg
    /// </summary>
    public sealed class SendItemActivityNoticeBroadcastPacket:JceStruct
    {
        public SendItemActivityNoticeBroadcastPacket()
        {
        }


        /// <summary>
        /// Numeric fields use the two-argument Write. Tag numbers must match ReadFrom, or a round
        /// trip loses fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iEffectId, 0);
            _os.Write(lSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lSenderUid, 3);
            _os.Write(lPresenterUid, 4);
            _os.Write(sSenderNick, 5, false);
            _os.Write(sPresenterNick, 6, false);
            _os.Write(sEffectUrl, 7, false);
            _os.Write(iFrames, 8);
        }


        /// <summary>
        /// Init data
        /// </summary>
        private int _iEffectId;
        private long _lSid;
        private long _lSubSid;
        private long _lSenderUid;
        private long _lPresenterUid;
        /// <summary>
        /// String fields start as "", so the properties are non-null on a new instance.
        /// </summary>
        private string _sSenderNick = "";
        private string _sPresenterNick = "";
        private string _sEffectUrl = "";
        private int _iFrames;

        public int iEffectId
        {
            get { return _iEffectId; }
            set { _iEffectId = value; }
        }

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

        public long lSenderUid
        {
            get { return _lSenderUid; }
            set { _lSenderUid = value; }
        }

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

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

        public string sEffectUrl
        {
            get { return _sEffectUrl; }
            set { _sEffectUrl = value; }
        }

        public int iFrames
        {
            get { return _iFrames; }
            set { _iFrames = value; }
        }


        /// <summary>
        /// Read From Jce Stream
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is optional. A missing tag keeps the current property value, so reading
            // into a new instance leaves 0 or "".
            iEffectId = _is.Read(iEffectId, 0, false);
            lSid = _is.Read(lSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
            lSenderUid = _is.Read(lSenderUid, 3, false);
            lPresenterUid = _is.Read(lPresenterUid, 4, false);
            sSenderNick = _is.Read(sSenderNick, 5, false);
            sPresenterNick = _is.Read(sPresenterNick, 6, false);
            sEffectUrl = _is.Read(sEffectUrl, 7, false);
            iFrames = _is.Read(iFrames, 8, false);
        }


        /// <summary>
        /// Display as string.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // Writes each field with its name at the given nesting level, giving a readable dump
            // of the packet.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iEffectId, "iEffectId");
            _ds.Display(lSid, "lSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sSenderNick, "sSenderNick");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(sEffectUrl, "sEffectUrl");
            _ds.Display(iFrames, "iFrames");
        }
    }
}
