using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A gift broadcast of the game banner.
    /// </summary>
    public sealed class SendItemNoticeGameBroadcastPacket : JceStruct
    {
        private int _iItemType = 0;

        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }

        private long _lSenderUid = 0;

        public long lSenderUid
        {
            get { return _lSenderUid; }
            set { _lSenderUid = value; }
        }

        private string _sSenderNick = "";

        public string sSenderNick
        {
            get { return _sSenderNick; }
            set { _sSenderNick = value; }
        }

        private long _lPresenterUid = 0;

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        private string _sPresenterNick = "";

        public string sPresenterNick
        {
            get { return _sPresenterNick; }
            set { _sPresenterNick = value; }
        }

        private long _lSid = 0;

        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        private long _lSubSid = 0;

        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(lSenderUid, 1);
            _os.Write(sSenderNick, 2);
            _os.Write(lPresenterUid, 3);
            _os.Write(sPresenterNick, 4);
            _os.Write(lSid, 5);
            _os.Write(lSubSid, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            lSenderUid = _is.Read(lSenderUid, 1, false);
            sSenderNick = _is.Read(sSenderNick, 2, false);
            lPresenterUid = _is.Read(lPresenterUid, 3, false);
            sPresenterNick = _is.Read(sPresenterNick, 4, false);
            lSid = _is.Read(lSid, 5, false);
            lSubSid = _is.Read(lSubSid, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemType, "iItemType");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(sSenderNick, "sSenderNick");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(lSid, "lSid");
            _ds.Display(lSubSid, "lSubSid");
        }
    }
}
