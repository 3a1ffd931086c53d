/*
 * Holds one PK team's state: its member list of PKUserInfo, name, score, score level, next-level
 * score, a ready value, and popularity figures with their levels. It is serialized with Jce tags 0
 * to 10 and is nested twice in MultiPKPanelInfo, once for each side. WriteTo, ReadFrom and Display
 * all visit the fields in tag order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// PK队伍信息
    /// </summary>
    public sealed class PKTeamInfo : JceStruct
    {
        /// <summary>
        /// Null until set or read; each PKUserInfo element is encoded as its own nested struct
        /// inside tag 0.
        /// </summary>
        public List<PKUserInfo> vMemberInfo { get; set; }
        public string sTeamName
        {
            get { return _sTeamName; }
            set { _sTeamName = value; }
        }
        private string _sTeamName = "";

        public long lTeamScore
        {
            get { return _lTeamScore; }
            set { _lTeamScore = value; }
        }
        private long _lTeamScore;

        /// <summary>
        /// Declared int despite its prefix, while the neighbouring score fields are long.
        /// </summary>
        public int lScoreLevel
        {
            get { return _lScoreLevel; }
            set { _lScoreLevel = value; }
        }
        private int _lScoreLevel;

        public long lNextLevelScore
        {
            get { return _lNextLevelScore; }
            set { _lNextLevelScore = value; }
        }
        private long _lNextLevelScore;

        /// <summary>
        /// Stored as an int, so it is not limited to two values.
        /// </summary>
        public int iIsReady
        {
            get { return _iIsReady; }
            set { _iIsReady = value; }
        }
        private int _iIsReady;

        public long lTeamPopularity
        {
            get { return _lTeamPopularity; }
            set { _lTeamPopularity = value; }
        }
        private long _lTeamPopularity;

        /// <summary>
        /// The popularity group runs from tag 6 to 10: total popularity, its level, the current and
        /// next level popularity, and a current-level score.
        /// </summary>
        public int iPopularityLevel
        {
            get { return _iPopularityLevel; }
            set { _iPopularityLevel = value; }
        }
        private int _iPopularityLevel;

        public long lCurrentLevelPopularity
        {
            get { return _lCurrentLevelPopularity; }
            set { _lCurrentLevelPopularity = value; }
        }
        private long _lCurrentLevelPopularity;

        public long lNextLevelPopularity
        {
            get { return _lNextLevelPopularity; }
            set { _lNextLevelPopularity = value; }
        }
        private long _lNextLevelPopularity;

        public long lCurrentLevelPopularityScore
        {
            get { return _lCurrentLevelPopularityScore; }
            set { _lCurrentLevelPopularityScore = value; }
        }
        private long _lCurrentLevelPopularityScore;

        /// <summary>
        /// The score fields at tags 2 to 4 and the popularity fields at tags 6 to 10 are separated
        /// by iIsReady at tag 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vMemberInfo, 0);
            _os.Write(sTeamName, 1, true);
            _os.Write(lTeamScore, 2);
            _os.Write(lScoreLevel, 3);
            _os.Write(lNextLevelScore, 4);
            _os.Write(iIsReady, 5);
            _os.Write(lTeamPopularity, 6);
            _os.Write(iPopularityLevel, 7);
            _os.Write(lCurrentLevelPopularity, 8);
            _os.Write(lNextLevelPopularity, 9);
            _os.Write(lCurrentLevelPopularityScore, 10);
        }

        /// <summary>
        /// Fields absent from the stream keep their prior values, so a team read into a reused
        /// instance can mix old and new data.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            vMemberInfo = (List<PKUserInfo>) _is.Read(vMemberInfo, 0, false);
            sTeamName = _is.Read(sTeamName, 1, false);
            lTeamScore = _is.Read(lTeamScore, 2, false);
            lScoreLevel = _is.Read(lScoreLevel, 3, false);
            lNextLevelScore = _is.Read(lNextLevelScore, 4, false);
            iIsReady = _is.Read(iIsReady, 5, false);
            lTeamPopularity = _is.Read(lTeamPopularity, 6, false);
            iPopularityLevel = _is.Read(iPopularityLevel, 7, false);
            lCurrentLevelPopularity = _is.Read(lCurrentLevelPopularity, 8, false);
            lNextLevelPopularity = _is.Read(lNextLevelPopularity, 9, false);
            lCurrentLevelPopularityScore = _is.Read(lCurrentLevelPopularityScore, 10, false);
        }

        /// <summary>
        /// The member list is passed to the displayer as a whole, so its elements appear inside
        /// this team's dump.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vMemberInfo, "vMemberInfo");
            _ds.Display(sTeamName, "sTeamName");
            _ds.Display(lTeamScore, "lTeamScore");
            _ds.Display(lScoreLevel, "lScoreLevel");
            _ds.Display(lNextLevelScore, "lNextLevelScore");
            _ds.Display(iIsReady, "iIsReady");
            _ds.Display(lTeamPopularity, "lTeamPopularity");
            _ds.Display(iPopularityLevel, "iPopularityLevel");
            _ds.Display(lCurrentLevelPopularity, "lCurrentLevelPopularity");
            _ds.Display(lNextLevelPopularity, "lNextLevelPopularity");
            _ds.Display(lCurrentLevelPopularityScore, "lCurrentLevelPopularityScore");
        }
    }
}
