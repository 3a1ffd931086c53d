/*
 * Reports a room as three JCE fields, all optional on read: a long id at tag 0, an integer living
 * state at tag 1 and an enter flag at tag 2.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public class UpdateRoomInfo : JceStruct
    {
        public long lRoomPid { get; set; }
        public int iLiving { get; set; }

        public bool bEnter { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            lRoomPid = _is.Read(lRoomPid, 0, false);
            iLiving = _is.Read(iLiving, 1, false);
            bEnter = _is.Read(bEnter, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomPid, 0);
            _os.Write(iLiving, 1);
            _os.Write(bEnter, 2);
        }
    }
}
