using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A gift broadcast shown as a world banner.
    /// </summary>
    public sealed class SendItemNoticeWordBroadcastPacket : JceStruct
    {
        private int _iItemType = 0;

        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }

        private int _iItemCount = 0;

        public int iItemCount
        {
            get { return _iItemCount; }
            set { _iItemCount = value; }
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

        private int _iItemGroup = 0;

        public int iItemGroup
        {
            get { return _iItemGroup; }
            set { _iItemGroup = value; }
        }

        private int _iJumpType = 0;

        public int iJumpType
        {
            get { return _iJumpType; }
            set { _iJumpType = value; }
        }

        private int _iUpgradeLevel = 0;

        public int iUpgradeLevel
        {
            get { return _iUpgradeLevel; }
            set { _iUpgradeLevel = value; }
        }

        private string _sExpand = "";

        public string sExpand
        {
            get { return _sExpand; }
            set { _sExpand = value; }
        }

        public NobleLevelInfo tNobleLevel
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(iItemCount, 1);
            _os.Write(lSenderUid, 2);
            _os.Write(sSenderNick, 3);
            _os.Write(lPresenterUid, 4);
            _os.Write(sPresenterNick, 5);
            _os.Write(lSid, 6);
            _os.Write(lSubSid, 7);
            _os.Write(iItemGroup, 8);
            _os.Write(iJumpType, 9);
            _os.Write(iUpgradeLevel, 10);
            _os.Write(sExpand, 11);
            _os.Write(tNobleLevel, 12);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            iItemCount = _is.Read(iItemCount, 1, false);
            lSenderUid = _is.Read(lSenderUid, 2, false);
            sSenderNick = _is.Read(sSenderNick, 3, false);
            lPresenterUid = _is.Read(lPresenterUid, 4, false);
            sPresenterNick = _is.Read(sPresenterNick, 5, false);
            lSid = _is.Read(lSid, 6, false);
            lSubSid = _is.Read(lSubSid, 7, false);
            iItemGroup = _is.Read(iItemGroup, 8, false);
            iJumpType = _is.Read(iJumpType, 9, false);
            iUpgradeLevel = _is.Read(iUpgradeLevel, 10, false);
            sExpand = _is.Read(sExpand, 11, false);
            tNobleLevel = (NobleLevelInfo)_is.Read(tNobleLevel, 12, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iItemCount, "iItemCount");
            _ds.Display(lSenderUid, "lSenderUid");
            _ds.Display(sSenderNick, "sSenderNick");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sPresenterNick, "sPresenterNick");
            _ds.Display(lSid, "lSid");
            _ds.Display(lSubSid, "lSubSid");
            _ds.Display(iItemGroup, "iItemGroup");
            _ds.Display(iJumpType, "iJumpType");
            _ds.Display(iUpgradeLevel, "iUpgradeLevel");
            _ds.Display(sExpand, "sExpand");
            _ds.Display(tNobleLevel, "tNobleLevel");
        }
    }
}
