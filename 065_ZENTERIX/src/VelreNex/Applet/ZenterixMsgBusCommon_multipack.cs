/*
 * Declares three Jce structs, UserLevelInfo, UserNobleInfo and GetNextVedioReq. Each writes its
 * fields in WriteTo and reads them in ReadFrom under the same consecutive tags starting at 0, and
 * none overrides Display. Because the reads are optional, an absent tag leaves its property at the
 * current value. String fields start as empty strings and numeric fields at 0.
 */
using System;

using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Holds four long values at tags 0 to 3. Nothing here checks any relation between them, such
    /// as lCurrLevelExp staying below lNextLevelExp.
    /// </summary>
    public class UserLevelInfo : Wup.Jce.JceStruct
    {
        public long lCurrLevelExp
        {
            get { return _lCurrLevelExp;}
            set { _lCurrLevelExp = value;}
        }

        public long lNextLevelExp
        {
            get { return _lNextLevelExp;}
            set { _lNextLevelExp = value;}
        }

        public long lDailyIncExp
        {
            get { return _lDailyIncExp;}
            set { _lDailyIncExp = value;}
        }

        public long lNext2LevelExp
        {
            get { return _lNext2LevelExp;}
            set { _lNext2LevelExp = value;}
        }

        /// <summary>
        /// Writes tags 0 to 3 in ascending order, matching ReadFrom, so a reader gets the same
        /// values whatever order the fields are declared in.
        /// </summary>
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

        private long _lCurrLevelExp;
        private long _lNextLevelExp;
        private long _lDailyIncExp;
        private long _lNext2LevelExp;
    }
} // namespace VelreNex.Applet


namespace VelreNex.Applet
{
    /// <summary>
    /// Nine fields: two longs and lValidDate at tags 0 to 2, the name string at tag 3, and five
    /// ints at tags 4 to 8.
    /// </summary>
    public class UserNobleInfo : Wup.Jce.JceStruct
    {
        public long lUid
        {
            get { return _lUid;}
            set { _lUid = value;}
        }

        public long lPid
        {
            get { return _lPid;}
            set { _lPid = value;}
        }

        public long lValidDate
        {
            get { return _lValidDate;}
            set { _lValidDate = value;}
        }

        public System.String sNobleName
        {
            get { return _sNobleName;}
            set { _sNobleName = value;}
        }

        public int iNobleLevel
        {
            get { return _iNobleLevel;}
            set { _iNobleLevel = value;}
        }

        public int iNoblePet
        {
            get { return _iNoblePet;}
            set { _iNoblePet = value;}
        }

        public int iNobleStatus
        {
            get { return _iNobleStatus;}
            set { _iNobleStatus = value;}
        }

        public int iNobleType
        {
            get { return _iNobleType;}
            set { _iNobleType = value;}
        }

        public int iRemainDays
        {
            get { return _iRemainDays;}
            set { _iRemainDays = value;}
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid,0);
            _os.Write(lPid,1);
            // lValidDate and iRemainDays are written as separate fields. Nothing here derives one
            // from the other, so they can disagree.
            _os.Write(lValidDate,2);
            _os.Write(sNobleName,3, true);
            _os.Write(iNobleLevel,4);
            _os.Write(iNoblePet,5);
            _os.Write(iNobleStatus,6);
            _os.Write(iNobleType,7);
            _os.Write(iRemainDays,8);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lValidDate = _is.Read(lValidDate, 2, false);
            // sNobleName is the only string in this struct. When tag 3 is absent it stays "" on a
            // new instance.
            sNobleName = _is.Read(sNobleName, 3, false);
            iNobleLevel = _is.Read(iNobleLevel, 4, false);
            iNoblePet = _is.Read(iNoblePet, 5, false);
            iNobleStatus = _is.Read(iNobleStatus, 6, false);
            iNobleType = _is.Read(iNobleType, 7, false);
            iRemainDays = _is.Read(iRemainDays, 8, false);
        }

        private long _lUid;
        private long _lPid;
        private long _lValidDate;
        private System.String _sNobleName = "";
        private int _iNobleLevel;
        private int _iNoblePet;
        private int _iNobleStatus;
        private int _iNobleType;
        private int _iRemainDays;
    }
} // namespace VelreNex.Applet


namespace VelreNex.Applet
{
    /// <summary>
    /// Request with a long lUId, ints for mode, round and round limit, and three strings, under
    /// tags 0 to 6.
    /// </summary>
    public class GetNextVedioReq : Wup.Jce.JceStruct
    {
        public long lUId
        {
            get { return _lUId;}
            set { _lUId = value;}
        }

        public int iMode
        {
            get { return _iMode;}
            set { _iMode = value;}
        }

        public System.String sTaskId
        {
            get { return _sTaskId;}
            set { _sTaskId = value;}
        }

        public int iRound
        {
            get { return _iRound;}
            set { _iRound = value;}
        }

        public int iRoundMax
        {
            get { return _iRoundMax;}
            set { _iRoundMax = value;}
        }

        public System.String sADuuid
        {
            get { return _sADuuid;}
            set { _sADuuid = value;}
        }

        public System.String sReqType
        {
            get { return _sReqType;}
            set { _sReqType = value;}
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUId,0);
            _os.Write(iMode,1);
            _os.Write(sTaskId,2, true);
            // iRound and iRoundMax are written independently, and no check keeps iRound at or
            // below iRoundMax.
            _os.Write(iRound,3);
            _os.Write(iRoundMax,4);
            _os.Write(sADuuid,5, true);
            _os.Write(sReqType,6, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read keeps the current value when its tag is absent. On a new instance the
            // three strings therefore stay "", and the long and the ints stay 0.
            lUId = _is.Read(lUId, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            iRound = _is.Read(iRound, 3, false);
            iRoundMax = _is.Read(iRoundMax, 4, false);
            sADuuid = _is.Read(sADuuid, 5, false);
            sReqType = _is.Read(sReqType, 6, false);
        }

        /// <summary>
        /// The fields without initializers are all numeric and start at 0. The strings start empty.
        /// </summary>
        private long _lUId;
        private int _iMode;
        private System.String _sTaskId = "";
        private int _iRound;
        private int _iRoundMax;
        private System.String _sADuuid = "";
        private System.String _sReqType = "";
    }
} // namespace VelreNex.Applet
