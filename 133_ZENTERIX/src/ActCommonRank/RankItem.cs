/*
 * Describes one ranked entry: four long ids, a score, a rank position, a nickname, a logo address,
 * a game id and a room id. It is the element type of the lists in GetRankPairRsp and RankInfo and
 * the single entry in GetUserRankRsp, so any tag change here alters all of those replies. WriteTo
 * and ReadFrom use tags 0 to 3 and 5 to 10, leaving 4 unused, and Display prints the ten fields in
 * tag order.
 */
namespace ActCommonRank
{
    using System.Runtime.InteropServices;
    using System.Text;
    using Wup.Jce;

    [StructLayout(LayoutKind.Sequential)]
    public sealed class RankItem : JceStruct
    {
        private long _lUid;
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

        private long _lTid;

        public long lTid
        {
            get
            {
                return this._lTid;
            }
            set
            {
                this._lTid = value;
            }
        }

        private long _lSid;

        public long lSid
        {
            get
            {
                return this._lSid;
            }
            set
            {
                this._lSid = value;
            }
        }

        private long _lYYId;

        public long lYYId
        {
            get
            {
                return this._lYYId;
            }
            set
            {
                this._lYYId = value;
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

        private int _iRank;

        public int iRank
        {
            get
            {
                return this._iRank;
            }
            set
            {
                this._iRank = value;
            }
        }

        /// <summary>
        /// Both string fields start as empty rather than null. A fresh RankItem therefore writes
        /// empty strings under tags 7 and 8, and the read fallback for those missing tags on a new
        /// object is also empty.
        /// </summary>
        private string _sNickName = "";

        public string sNickName
        {
            get
            {
                return this._sNickName;
            }
            set
            {
                this._sNickName = value;
            }
        }

        private string _sLogoUrl = "";

        public string sLogoUrl
        {
            get
            {
                return this._sLogoUrl;
            }
            set
            {
                this._sLogoUrl = value;
            }
        }

        private int _iGameId;

        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        private int _iRoomId;

        public int iRoomId
        {
            get
            {
                return this._iRoomId;
            }
            set
            {
                this._iRoomId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.lYYId, 3);
            // Tag 4 is skipped here and in ReadFrom; because the stream matches fields by tag, the
            // gap only works while both sides agree. A new field should not take tag 4 unless the
            // peer's definition does the same.
            _os.Write(this.iScore, 5);
            _os.Write(this.iRank, 6);
            _os.Write(this.sNickName, 7, false);
            _os.Write(this.sLogoUrl, 8, false);
            _os.Write(this.iGameId, 9);
            _os.Write(this.iRoomId, 10);
        }

        /// <summary>
        /// Tags are read in the ascending order WriteTo emitted them, with 4 skipped. Each read
        /// falls back to the current value, so on a new item a missing score reads as 0 and a
        /// missing nickname as the empty string.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.lTid = _is.Read(this.lTid, 1, false);
            this.lSid = _is.Read(this.lSid, 2, false);
            this.lYYId = _is.Read(this.lYYId, 3, false);
            this.iScore = _is.Read(this.iScore, 5, false);
            this.iRank = _is.Read(this.iRank, 6, false);
            this.sNickName = _is.Read(this.sNickName, 7, false);
            this.sLogoUrl = _is.Read(this.sLogoUrl, 8, false);
            this.iGameId = _is.Read(this.iGameId, 9, false);
            this.iRoomId = _is.Read(this.iRoomId, 10, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.lUid, "lUid");
            displayer.Display(this.lTid, "lTid");
            displayer.Display(this.lSid, "lSid");
            displayer.Display(this.lYYId, "lYYId");
            displayer.Display(this.iScore, "iScore");
            displayer.Display(this.iRank, "iRank");
            displayer.Display(this.sNickName, "sNickName");
            displayer.Display(this.sLogoUrl, "sLogoUrl");
            displayer.Display(this.iGameId, "iGameId");
            displayer.Display(this.iRoomId, "iRoomId");
        }
    }
}
