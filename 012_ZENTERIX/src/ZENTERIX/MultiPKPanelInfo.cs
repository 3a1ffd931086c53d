/*
 * Describes the state of a PK panel: a left and a right PKTeamInfo, status, result, remaining
 * seconds, a serial number, mode, a list of ints named vPKResults, a first-blood id, double
 * remaining seconds and a round count. It is converted to Jce with eleven tags, 0 to 10, and
 * WriteTo, ReadFrom and Display each walk the fields in that one order. The two team fields nest
 * PKTeamInfo, so each team's member list, scores and popularity are written inside tags 0 and 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// PK信息
    /// </summary>
    public sealed class MultiPKPanelInfo : JceStruct
    {
        /// <summary>
        /// Both teams use the same PKTeamInfo type and differ only by tag, 0 for left and 1 for
        /// right; swapping the tags would swap the sides for whoever reads the data.
        /// </summary>
        public PKTeamInfo tLeftTeam { get; set; }
        public PKTeamInfo tRightTeam { get; set; }
        public int iPKStatus
        {
            get { return _iPKStatus; }
            set { _iPKStatus = value; }
        }
        private int _iPKStatus;

        public int iPKResult
        {
            get { return _iPKResult; }
            set { _iPKResult = value; }
        }
        private int _iPKResult;

        public int iRemainSeconds
        {
            get { return _iRemainSeconds; }
            set { _iRemainSeconds = value; }
        }
        private int _iRemainSeconds;

        public long lSerialNum
        {
            get { return _lSerialNum; }
            set { _lSerialNum = value; }
        }
        private long _lSerialNum;

        public int iPKModeType
        {
            get { return _iPKModeType; }
            set { _iPKModeType = value; }
        }
        private int _iPKModeType;

        /// <summary>
        /// Auto-property with no initializer, so it is null until set or read.
        /// </summary>
        public List<int> vPKResults { get; set; }
        public long lFirstBloodPid
        {
            get { return _lFirstBloodPid; }
            set { _lFirstBloodPid = value; }
        }
        private long _lFirstBloodPid;

        public int iDoubleRemainSeconds
        {
            get { return _iDoubleRemainSeconds; }
            set { _iDoubleRemainSeconds = value; }
        }
        private int _iDoubleRemainSeconds;

        public int iPKRoundCount
        {
            get { return _iPKRoundCount; }
            set { _iPKRoundCount = value; }
        }
        private int _iPKRoundCount;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tLeftTeam, 0);
            _os.Write(tRightTeam, 1);
            _os.Write(iPKStatus, 2);
            _os.Write(iPKResult, 3);
            _os.Write(iRemainSeconds, 4);
            // The serial number is written as a long, so it keeps the full 64-bit range.
            _os.Write(lSerialNum, 5);
            _os.Write(iPKModeType, 6);
            _os.Write(vPKResults, 7);
            _os.Write(lFirstBloodPid, 8);
            _os.Write(iDoubleRemainSeconds, 9);
            _os.Write(iPKRoundCount, 10);
        }

        /// <summary>
        /// The tags read here must match those in WriteTo one for one; otherwise a field keeps its
        /// previous value or takes a value meant for another field.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tLeftTeam = (PKTeamInfo) _is.Read(tLeftTeam, 0, false);
            tRightTeam = (PKTeamInfo) _is.Read(tRightTeam, 1, false);
            iPKStatus = _is.Read(iPKStatus, 2, false);
            iPKResult = _is.Read(iPKResult, 3, false);
            iRemainSeconds = _is.Read(iRemainSeconds, 4, false);
            lSerialNum = _is.Read(lSerialNum, 5, false);
            iPKModeType = _is.Read(iPKModeType, 6, false);
            vPKResults = (List<int>) _is.Read(vPKResults, 7, false);
            lFirstBloodPid = _is.Read(lFirstBloodPid, 8, false);
            iDoubleRemainSeconds = _is.Read(iDoubleRemainSeconds, 9, false);
            iPKRoundCount = _is.Read(iPKRoundCount, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tLeftTeam, "tLeftTeam");
            _ds.Display(tRightTeam, "tRightTeam");
            _ds.Display(iPKStatus, "iPKStatus");
            _ds.Display(iPKResult, "iPKResult");
            _ds.Display(iRemainSeconds, "iRemainSeconds");
            _ds.Display(lSerialNum, "lSerialNum");
            _ds.Display(iPKModeType, "iPKModeType");
            _ds.Display(vPKResults, "vPKResults");
            _ds.Display(lFirstBloodPid, "lFirstBloodPid");
            _ds.Display(iDoubleRemainSeconds, "iDoubleRemainSeconds");
            _ds.Display(iPKRoundCount, "iPKRoundCount");
        }
    }
}
