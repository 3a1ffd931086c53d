/*
 * One ranking entry: a long id and score, an int ranking, nickname and avatar strings, an int live
 * flag, an action string and an int score change, under tags 0 to 7. WriteTo writes the tags in
 * ascending order, ReadFrom reads them back with every tag optional, and Display prints each field
 * by name. RevenueHourRankNotice in this document carries these entries both singly and in lists.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class RevenueHourRankItem : JceStruct {

        private long _lPid = (long)0;

        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }


        /// <summary>
        /// The score is a long, but iScoreChange below is an int, so a change outside the int range
        /// cannot be carried in this struct.
        /// </summary>
        private long _lScore = (long)0;

        public long lScore {
            get {
                return _lScore;
            }
            set {
                _lScore = value;
            }
        }


        /// <summary>
        /// Ranking position as received. This class neither orders nor validates it.
        /// </summary>
        private int _iRanking = (int)0;

        public int iRanking {
            get {
                return _iRanking;
            }
            set {
                _iRanking = value;
            }
        }


        private string _sNick = "";

        public string sNick {
            get {
                return _sNick;
            }
            set {
                _sNick = value;
            }
        }


        private string _sAvatarUrl = "";

        public string sAvatarUrl {
            get {
                return _sAvatarUrl;
            }
            set {
                _sAvatarUrl = value;
            }
        }


        private int _iIsLive = (int)0;

        public int iIsLive {
            get {
                return _iIsLive;
            }
            set {
                _iIsLive = value;
            }
        }


        private string _sAction = "";

        public string sAction {
            get {
                return _sAction;
            }
            set {
                _sAction = value;
            }
        }


        private int _iScoreChange = (int)0;

        public int iScoreChange {
            get {
                return _iScoreChange;
            }
            set {
                _iScoreChange = value;
            }
        }


        /// <summary>
        /// String writes use an overload with an extra false argument, while numeric writes use the
        /// two-argument form. Both key each value by the tag that ReadFrom expects.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lPid, 0);
            _os.Write(lScore, 1);
            _os.Write(iRanking, 2);
            _os.Write(sNick, 3, false);
            _os.Write(sAvatarUrl, 4, false);
            _os.Write(iIsLive, 5);
            _os.Write(sAction, 6, false);
            _os.Write(iScoreChange, 7);
        }

        /// <summary>
        /// Each read hands in the current value, so on a missing tag the field keeps what it held:
        /// 0 or "" for a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lPid = _is.Read(lPid, 0, false);
            this.lScore = _is.Read(lScore, 1, false);
            this.iRanking = _is.Read(iRanking, 2, false);
            this.sNick = _is.Read(sNick, 3, false);
            this.sAvatarUrl = _is.Read(sAvatarUrl, 4, false);
            this.iIsLive = _is.Read(iIsLive, 5, false);
            this.sAction = _is.Read(sAction, 6, false);
            this.iScoreChange = _is.Read(iScoreChange, 7, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lScore, "lScore");
            _ds.Display(iRanking, "iRanking");
            _ds.Display(sNick, "sNick");
            _ds.Display(sAvatarUrl, "sAvatarUrl");
            _ds.Display(iIsLive, "iIsLive");
            _ds.Display(sAction, "sAction");
            _ds.Display(iScoreChange, "iScoreChange");
        }


    }
}
