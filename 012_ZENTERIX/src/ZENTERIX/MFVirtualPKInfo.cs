/*
 * Holds one virtual PK snapshot: a message, a version number, the room state and the left and
 * right team states. It converts the snapshot to and from the Jce tagged binary format. WriteTo
 * and ReadFrom share tags 0 to 4, so a field change has to be made in both, and Display prints the
 * same fields in the same order into a StringBuilder.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MFVirtualPKInfo : JceStruct
    {
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        public long lVersion
        {
            get { return _lVersion; }
            set { _lVersion = value; }
        }
        public MFVirtualPKRoomInfo tRoom { get; set; }
        public MFVirtualPKTeamInfo tTeamLeft { get; set; }
        public MFVirtualPKTeamInfo tTeamRight { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(lVersion, 1);
            // The three nested structs are auto-properties with no initializer, so they are null
            // until assigned or read. Tags 2 to 4 carry them as nested Jce structs.
            _os.Write((JceStruct)tRoom, 2);
            _os.Write((JceStruct)tTeamLeft, 3);
            _os.Write((JceStruct)tTeamRight, 4);

        }
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            lVersion = _is.Read(lVersion, 1, false);
            tRoom = (MFVirtualPKRoomInfo)_is.Read(tRoom, 2, false);
            tTeamLeft = (MFVirtualPKTeamInfo)_is.Read(tTeamLeft, 3, false);
            tTeamRight = (MFVirtualPKTeamInfo)_is.Read(tTeamRight, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(lVersion, "lVersion");
            _ds.Display(tRoom, "tRoom");
            _ds.Display(tTeamLeft, "tTeamLeft");
            _ds.Display(tTeamRight, "tTeamRight");
        }

        private string _sMessage = "";
        private long _lVersion = 0;
    }
}
