/*
 * Defines three JCE structs built on auto-properties: level experience values, noble status fields
 * and a next-video request. Each WriteTo assigns fixed tag numbers, and ReadFrom reads the same
 * numbers back as optional, so absent tags keep the property's current value. None of the three
 * overrides Display.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class UserLevelInfo : JceStruct
    {
        /// <summary>
        /// The four experience values are stored and sent as given; nothing here derives the
        /// next-level figures from the current one.
        /// </summary>
        public long lCurrLevelExp { get; set; }
        public long lNextLevelExp { get; set; }
        public long lDailyIncExp { get; set; }
        public long lNext2LevelExp { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lCurrLevelExp, 0);
            _os.Write(lNextLevelExp, 1);
            _os.Write(lDailyIncExp, 2);
            _os.Write(lNext2LevelExp, 3);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lCurrLevelExp = _is.Read(lCurrLevelExp, 0, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 1, false);
            lDailyIncExp = _is.Read(lDailyIncExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
        }
    }

    public class UserNobleInfo : JceStruct
    {
        public long lUid { get;set; }
        public long lPid { get;set; }
        /// <summary>
        /// lValidDate is an opaque long on the wire; this type neither interprets nor converts it.
        /// </summary>
        public long lValidDate {get;set;}
        public string sNobleName { get;set; } = "";
        public int iNobleLevel { get;set; }
        public int iNoblePet {get;set;}
        public int iNobleStatus{get;set;}
        public int iNobleType{get;set;}
        /// <summary>
        /// Integer properties default to 0, and only sNobleName has an explicit empty-string
        /// initializer.
        /// </summary>
        public int iRemainDays{get;set;}

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            _os.Write(lValidDate, 2);
            _os.Write(sNobleName, 3, true);
            _os.Write(iNobleLevel, 4);
            _os.Write(iNoblePet, 5);
            _os.Write(iNobleStatus, 6);
            _os.Write(iNobleType, 7);
            _os.Write(iRemainDays, 8);
        }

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

    public class GetNextVedioReq : JceStruct
    {
        public string sTaskId { get;set; } = "";
        public long lUId { get;set; }
        public string sADuuid { get;set; } = "";
        public string sReqType { get;set; } = "";
        public int iMode { get;set; }
        public int iRound { get;set; }
        public int iRoundMax { get;set; }

        /// <summary>
        /// Properties are declared in one order but written by tag, starting with lUId at 0 and
        /// iMode at 1. The tag list here, not the declaration order, defines the wire layout.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUId, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2, true);
            _os.Write(iRound, 3);
            _os.Write(iRoundMax, 4);
            _os.Write(sADuuid, 5, true);
            _os.Write(sReqType, 6, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads mirror the writes tag by tag. Adding a field means choosing the next free tag,
            // 7, on both sides.
            lUId = _is.Read(lUId, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iRound = _is.Read(iRound, 3, false);
            iRoundMax = _is.Read(iRoundMax, 4, false);
            sADuuid = _is.Read(sADuuid, 5, false);
            sReqType = _is.Read(sReqType, 6, false);
        }
    }

}
