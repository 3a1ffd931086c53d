using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The winners of a treasure draw.
    /// </summary>
    public sealed class TreasureResultBroadcastPacket : JceStruct
    {
        private long _lStarterUid = 0;

        public long lStarterUid
        {
            get { return _lStarterUid; }
            set { _lStarterUid = value; }
        }

        private string _sStarterNick = "";

        public string sStarterNick
        {
            get { return _sStarterNick; }
            set { _sStarterNick = value; }
        }

        private string _sTreasureName = "";

        public string sTreasureName
        {
            get { return _sTreasureName; }
            set { _sTreasureName = value; }
        }

        public List<AwardUser> vAwardUsers
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lStarterUid, 0);
            _os.Write(sStarterNick, 1);
            _os.Write(sTreasureName, 2);
            _os.Write(vAwardUsers, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lStarterUid = _is.Read(lStarterUid, 0, false);
            sStarterNick = _is.Read(sStarterNick, 1, false);
            sTreasureName = _is.Read(sTreasureName, 2, false);
            vAwardUsers = (List<AwardUser>)_is.Read(vAwardUsers, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lStarterUid, "lStarterUid");
            _ds.Display(sStarterNick, "sStarterNick");
            _ds.Display(sTreasureName, "sTreasureName");
            _ds.Display(vAwardUsers, "vAwardUsers");
        }
    }
}
