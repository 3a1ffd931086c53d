/*
 * Carries noble-rank data for a user: user id, pid, a validity date, a name, then level, pet,
 * status, type and remaining days. These are encoded as JCE tags 0 to 8, the first three as longs,
 * the name as a string and the rest as ints.
 */
using Wup.Jce;
using System;
#nullable disable

namespace VelreNex.Applet
{
    public class UserNobleInfo : JceStruct
    {
        public long lUid { get; set; }
        public long lPid { get; set; }
        public long lValidDate { get; set; }
        public String sNobleName { get; set; } = "";
        public int iNobleLevel { get; set; }
        public int iNoblePet { get; set; }
        public int iNobleStatus { get; set; }
        public int iNobleType { get; set; }
        public int iRemainDays { get; set; }

        /// <summary>
        /// Fields are written in tag order 0 to 8. The numbers must stay aligned with ReadFrom and
        /// with the peer's definition.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lValidDate, 2);
            // sNobleName starts as "", so it is not null when written unless it was set to null.
            _os.Write(this.sNobleName, 3, true);
            _os.Write(this.iNobleLevel, 4);
            _os.Write(this.iNoblePet, 5);
            _os.Write(this.iNobleStatus, 6);
            _os.Write(this.iNobleType, 7);
            _os.Write(this.iRemainDays, 8);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is read as not required, with the current value passed in. A fresh
            // instance missing a tag keeps 0 or "".
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lValidDate = _is.Read(this.lValidDate, 2, false);
            this.sNobleName = _is.Read(this.sNobleName, 3, false);
            this.iNobleLevel = _is.Read(this.iNobleLevel, 4, false);
            this.iNoblePet = _is.Read(this.iNoblePet, 5, false);
            this.iNobleStatus = _is.Read(this.iNobleStatus, 6, false);
            this.iNobleType = _is.Read(this.iNobleType, 7, false);
            this.iRemainDays = _is.Read(this.iRemainDays, 8, false);
        }
    }
}
