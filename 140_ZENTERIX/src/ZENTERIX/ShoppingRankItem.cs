/*
 * Represents one entry of a show shopping ranking, serialized as a Jce struct: user ID, score,
 * rank, nickname, logo and a nested noble level struct at tags 0 to 5. WriteTo and ReadFrom walk
 * those tags in the same ascending order, and Display prints every field by name for logs.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 秀场购物榜
    /// </summary>
    public sealed class ShoppingRankItem : JceStruct
    {
        private Int64 _lUid = 0;

        /// <summary>
        /// uid
        /// </summary>
        public Int64 lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private Int64 _lScore = 0;

        /// <summary>
        /// 积分
        /// </summary>
        public Int64 lScore
        {
            get { return _lScore; }
            set { _lScore = value; }
        }

        private Int32 _iRank = 0;

        /// <summary>
        /// 排名
        /// </summary>
        public Int32 iRank
        {
            get { return _iRank; }
            set { _iRank = value; }
        }

        /// <summary>
        /// Strings start empty rather than null, so an entry with no nickname or logo still has a
        /// value at tags 3 and 4.
        /// </summary>
        private String _sNickName = "";

        /// <summary>
        /// 昵称
        /// </summary>
        public String sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private String _sLogo = "";

        /// <summary>
        /// logo
        /// </summary>
        public String sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }

        /// <summary>
        /// 贵族等级
        /// </summary>
        public NobleLevelInfo tNobleLevel { get; set; }

        /// <summary>
        /// Each tag number here has to match the one in ReadFrom and on the other side of the
        /// connection; swapping lUid and lScore, both Int64, would silently put each value into the
        /// other field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_lUid, 0);
            _os.Write(_lScore, 1);
            _os.Write(_iRank, 2);
            _os.Write(_sNickName, 3, true);
            _os.Write(_sLogo, 4, true);
            _os.Write(tNobleLevel, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            _lUid = _is.Read(_lUid, 0, false);
            _lScore = _is.Read(_lScore, 1, false);
            _iRank = _is.Read(_iRank, 2, false);
            _sNickName = _is.Read(_sNickName, 3, false);
            _sLogo = _is.Read(_sLogo, 4, false);
            // This is the only field without a default, so it stays null after ReadFrom if it was
            // null and tag 5 is missing.
            tNobleLevel = (NobleLevelInfo)_is.Read(tNobleLevel, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_lUid, "lUid");
            _ds.Display(_lScore, "lScore");
            _ds.Display(_iRank, "iRank");
            _ds.Display(_sNickName, "sNickName");
            _ds.Display(_sLogo, "sLogo");
            _ds.Display(tNobleLevel, "tNobleLevel");
        }
    }
}
