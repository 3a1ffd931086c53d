using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Wup.Jce;

namespace Zenterix.NaviBar.LocalProtocal
{
    // The navigation bar's saved history (LocalHistorySetting, tags 0 and 1). Tags follow 077's
    // older records; this version adds iGameId after them.
    public sealed class HistoryItem : JceStruct
    {
        public long lUid { get; set; }
        public string sNick { get; set; } = "";
        public string sGame { get; set; } = "";
        public string sAvtar { get; set; } = "";
        public string sLiveDesc { get; set; } = "";
        public int iGameId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1);
            _os.Write(this.sGame, 2);
            _os.Write(this.sAvtar, 3);
            _os.Write(this.sLiveDesc, 4);
            _os.Write(this.iGameId, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sGame = _is.Read(this.sGame, 2, false);
            this.sAvtar = _is.Read(this.sAvtar, 3, false);
            this.sLiveDesc = _is.Read(this.sLiveDesc, 4, false);
            this.iGameId = _is.Read(this.iGameId, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.sNick, "sNick");
            _ds.Display(this.sGame, "sGame");
            _ds.Display(this.sAvtar, "sAvtar");
            _ds.Display(this.sLiveDesc, "sLiveDesc");
            _ds.Display(this.iGameId, "iGameId");
        }
    }

    public sealed class LocalHistoryRecord : JceStruct
    {
        public Dictionary<long, ObservableCollection<HistoryItem>> vHistory { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((System.Collections.IDictionary)this.vHistory, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vHistory = _is.Read(this.vHistory, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vHistory, "vHistory");
        }
    }

    public sealed class RecentWatchItem : JceStruct
    {
        public string sGame { get; set; } = "";
        public int iGameId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGame, 0);
            _os.Write(this.iGameId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGame = _is.Read(this.sGame, 0, false);
            this.iGameId = _is.Read(this.iGameId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sGame, "sGame");
            _ds.Display(this.iGameId, "iGameId");
        }
    }

    public sealed class RecentWatchRecord : JceStruct
    {
        public Dictionary<long, ObservableCollection<RecentWatchItem>> vRecent { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((System.Collections.IDictionary)this.vRecent, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.vRecent = _is.Read(this.vRecent, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.vRecent, "vRecent");
        }
    }
}
