/*
 * Describes one ranked user: score, rank, uid, display strings and level, plus two nested structs
 * for level and live-channel data. Its tags run from 1 to 9, and tag 0 is neither written nor
 * read. ACRoomHourRankItem embeds this type under its tag 0, so any change to these tags also
 * changes what that wrapper encodes. ReadFrom mirrors WriteTo tag for tag, and Display prints the
 * values.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACRankItem : JceStruct
    {
        /// <summary>
        /// Writing starts at tag 1. A peer that places a value under tag 0 would see it ignored
        /// here.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lScore, 1);
            _os.Write(this._lRank, 2);
            _os.Write(this._lUid, 3);
            _os.Write(this._sNick, 4, true);
            _os.Write(this._sAvatarUrl, 5, true);
            _os.Write(this._sJump, 6, true);
            _os.Write(this._iUserLevel, 7);
            // The JceStruct casts choose the struct overload, which encodes tLevel and tLive
            // through their own WriteTo.
            _os.Write((JceStruct)this.tLevel, 8);
            _os.Write((JceStruct)this.tLive, 9);
        }

        /// <summary>
        /// Every tag is read as optional. For a new object, an absent tag leaves 0, an empty
        /// string, or null for the two nested structs.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lScore = _is.Read(this.lScore, 1, false);
            this.lRank = _is.Read(this.lRank, 2, false);
            this.lUid = _is.Read(this.lUid, 3, false);
            this.sNick = _is.Read(this.sNick, 4, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 5, false);
            this.sJump = _is.Read(this.sJump, 6, false);
            this.iUserLevel = _is.Read(this.iUserLevel, 7, false);
            // The cast back to NobleLevelInfo is needed because the struct overload of Read
            // returns a JceStruct-typed value.
            this.tLevel = (NobleLevelInfo)_is.Read(this.tLevel, 8, false);
            this.tLive = (PresenterChannelInfo)_is.Read(this.tLive, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.lScore, "lScore");
            _jd.Display(this.lRank, "lRank");
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
            _jd.Display(this.sJump, "sJump");
            _jd.Display(this.iUserLevel, "iUserLevel");
            _jd.Display(this.tLevel, "tLevel");
            _jd.Display(this.tLive, "tLive");
        }


        /// <summary>
        /// lScore and lRank are independent longs. Nothing here computes the rank from the score or
        /// checks that they agree.
        /// </summary>
        private long _lScore;

        private long _lRank;

        private long _lUid;

        private string _sNick = "";

        private string _sAvatarUrl = "";

        private string _sJump = "";

        /// <summary>
        /// iUserLevel is a plain int held next to tLevel. Nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private int _iUserLevel;

        /// <summary>
        /// Both nested structs start null and stay null unless they are assigned or read from a
        /// stream that contains tags 8 and 9.
        /// </summary>
        private NobleLevelInfo _tLevel;

        private PresenterChannelInfo _tLive;

        public long lScore
        {
            get
            {
                return this._lScore;
            }
            set
            {
                this._lScore = value;
            }
        }

        public long lRank
        {
            get
            {
                return this._lRank;
            }
            set
            {
                this._lRank = value;
            }
        }

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        public string sAvatarUrl
        {
            get
            {
                return this._sAvatarUrl;
            }
            set
            {
                this._sAvatarUrl = value;
            }
        }

        public string sJump
        {
            get
            {
                return this._sJump;
            }
            set
            {
                this._sJump = value;
            }
        }

        public int iUserLevel
        {
            get
            {
                return this._iUserLevel;
            }
            set
            {
                this._iUserLevel = value;
            }
        }

        public NobleLevelInfo tLevel
        {
            get
            {
                return this._tLevel;
            }
            set
            {
                this._tLevel = value;
            }
        }

        public PresenterChannelInfo tLive
        {
            get
            {
                return this._tLive;
            }
            set
            {
                this._tLive = value;
            }
        }
    }
}
