/*
 * Jce struct of nine fields at tags 0 to 8: three longs, then a name string, then five ints, in
 * declaration order.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class UserNobleInfo : JceStruct
    {
        public long lUid { get; set; }
        public long lPid { get; set; }
        public long lValidDate { get; set; }
        public string sNobleName { get; set; } = "";
        public int iNobleLevel { get; set; }
        public int iNoblePet { get; set; }
        public int iNobleStatus { get; set; }
        public int iNobleType { get; set; }
        public int iRemainDays { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            // sNobleName is the only string and starts empty, so it is not written as null unless
            // a caller assigns null.
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
        }

        /// <summary>
        /// Every tag is optional on read, so a sender that stops before tag 8 leaves the later
        /// fields at their current values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
        }
    }
}
