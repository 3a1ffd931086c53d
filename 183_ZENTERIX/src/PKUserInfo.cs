/*
 * Serializes one participant as a tagged Jce struct: an id, nickname and avatar string, a score,
 * two nested structs (PresenterChannelInfo and MultiPKUserContext) and a popularity count. WriteTo
 * and ReadFrom share tags 0 to 6, and PKTeamInfo holds a list of these at its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PKUserInfo : JceStruct
    {
        /// <summary>
        /// Scalar and string fields default to zero or the empty string; the two nested structs
        /// have no initializer and start null.
        /// </summary>
        private long _lPid = 0L;
        private string _sNickName = "";
        private string _sAvatarUrl = "";
        private long _lScore = 0L;
        private long _lPopularity = 0L;
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this._lPid = value;
            }
        }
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
        /// <summary>
        /// Nested struct written at tag 4, between the score and the context.
        /// </summary>
        public PresenterChannelInfo tLiveInfo {
            get;
            set;
        }
        public MultiPKUserContext tContext {
            get;
            set;
        }
        public long lPopularity
        {
            get
            {
                return this._lPopularity;
            }
            set
            {
                this._lPopularity = value;
            }
        }
        /// <summary>
        /// Unlike the multi-video structs, this one has no context map at tag 0: the id starts at
        /// tag 0, so the two layouts do not line up.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(sNickName, 1, true);
            _os.Write(sAvatarUrl, 2, true);
            _os.Write(lScore, 3);
            _os.Write(tLiveInfo, 4);
            _os.Write(tContext, 5);
            _os.Write(lPopularity, 6);
        }
        /// <summary>
        /// All seven tags are optional, with the current value as fallback. A stream that lacks the
        /// nested structs leaves tLiveInfo and tContext as they were.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, is_require: false);
            sNickName = _is.Read(sNickName, 1, is_require: false);
            sAvatarUrl = _is.Read(sAvatarUrl, 2, is_require: false);
            lScore = _is.Read(lScore, 3, is_require: false);
            // The current instance is passed as the type template for the nested read, and the
            // cast restores the concrete type.
            tLiveInfo = (PresenterChannelInfo)_is.Read<PresenterChannelInfo>(tLiveInfo, 4, is_require: false);
            tContext = (MultiPKUserContext)_is.Read<MultiPKUserContext>(tContext, 5, is_require: false);
            lPopularity = _is.Read(lPopularity, 6, is_require: false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            
            jceDisplayer.Display(lPid, "lPid");
            jceDisplayer.Display(sNickName, "sNickName");
            jceDisplayer.Display(sAvatarUrl, "sAvatarUrl");
            jceDisplayer.Display(lScore, "lScore");
            jceDisplayer.Display(tLiveInfo, "tLiveInfo");
            jceDisplayer.Display(tContext, "tContext");
            jceDisplayer.Display(lPopularity, "lPopularity");
        }
    }
}
