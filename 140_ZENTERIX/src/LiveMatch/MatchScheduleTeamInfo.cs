/*
 * Links one team to a schedule entry by two int ids, and carries that team's nested MatchTeamInfo
 * plus four more int values. It is serialized as a Jce struct under tags 0 to 6. MatchScheduleInfo
 * keeps a list of these at its tag 4. WriteTo, ReadFrom and Display each walk the seven fields in
 * the same tag order.
 */
using System.Text;
using Wup.Jce;
namespace LiveMatch
{
    public sealed class MatchScheduleTeamInfo : Wup.Jce.JceStruct 
    {
        private int _iScheduleId;
        public int iScheduleId
        {
            get
            {
                return this._iScheduleId;
            }
            set
            {
                this._iScheduleId = value;
            }
        }
        private int _iTeamId;
        public int iTeamId
        {
            get
            {
                return this._iTeamId;
            }
            set
            {
                this._iTeamId = value;
            }
        }
        /// <summary>
        /// Tag 2, null on a new instance. iTeamId at tag 1 is stored independently, and nothing
        /// here checks that it equals tTeam.iId.
        /// </summary>
        public MatchTeamInfo tTeam
        {
            get;
            set;
        }
        private int _iIdx;
        public int iIdx
        {
            get
            {
                return this._iIdx;
            }
            set
            {
                this._iIdx = value;
            }
        }
        private int _iScore;
        public int iScore
        {
            get
            {
                return this._iScore;
            }
            set
            {
                this._iScore = value;
            }
        }
        private int _iKillScore;
        public int iKillScore
        {
            get
            {
                return this._iKillScore;
            }
            set
            {
                this._iKillScore = value;
            }
        }
        private int _iWinTime;
        public int iWinTime
        {
            get
            {
                return this._iWinTime;
            }
            set
            {
                this._iWinTime = value;
            }
        }
        /// <summary>
        /// Writes seven values, tags 0 to 6, with tTeam going out as a nested struct between the
        /// two ids and the remaining ints.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(this._iScheduleId, 0);
            _os.Write(this._iTeamId, 1);
            _os.Write(this.tTeam, 2);
            _os.Write(this._iIdx, 3);
            _os.Write(this._iScore, 4);
            _os.Write(this._iKillScore, 5);
            _os.Write(this._iWinTime, 6);
        }
        
        /// <summary>
        /// Reads tags 0 to 6 as optional. The nested tTeam result is cast through object to
        /// MatchTeamInfo, and a missing int tag leaves 0 on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) 
        {
            this._iScheduleId = _is.Read(this._iScheduleId, 0, false);
            this._iTeamId = _is.Read(this._iTeamId, 1, false);
            this.tTeam = (MatchTeamInfo)(object)_is.Read(this.tTeam, 2, false);
            this._iIdx = _is.Read(this._iIdx, 3, false);
            this._iScore = _is.Read(this._iScore, 4, false);
            this._iKillScore = _is.Read(this._iKillScore, 5, false);
            this._iWinTime = _is.Read(this._iWinTime, 6, false);
        }
        
        /// <summary>
        /// Prints the seven fields in tag order, with tTeam as a nested value.
        /// </summary>
        public override void Display(StringBuilder _os
                                    ,int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iScheduleId, "iScheduleId");
            _ds.Display(this._iTeamId, "iTeamId");
            _ds.Display(this.tTeam, "tTeam");
            _ds.Display(this._iIdx, "iIdx");
            _ds.Display(this._iScore, "iScore");
            _ds.Display(this._iKillScore, "iKillScore");
            _ds.Display(this._iWinTime, "iWinTime");
        }
    }
}
