/*
 * Serializes a team's state as a tagged Jce struct: a member list of PKUserInfo at tag 0, the team
 * name at tag 1, and score, readiness and popularity figures at tags 2 to 9. WriteTo and ReadFrom
 * use the same tag numbers, and Display prints the fields in that order. Each member in the list
 * is encoded through PKUserInfo's own layout, which in turn nests PresenterChannelInfo and
 * MultiPKUserContext.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class PKTeamInfo : JceStruct
    {
        private string _sTeamName = "";
        private long _lTeamScore = 0L;
        /// <summary>
        /// Declared int despite the l prefix that the long fields use, so tag 3 carries an int
        /// value; its property is int as well.
        /// </summary>
        private int _lScoreLevel = 0;
        private long _lNextLevelScore = 0L;
        private int _iIsReady = 0;
        private long _lTeamPopularity = 0L;
        private int _iPopularityLevel = 0;
        private long _lCurrentLevelPopularity = 0L;
        private long _lNextLevelPopularity = 0L;
        /// <summary>
        /// Member list at tag 0; null until assigned or read, because the auto-property has no
        /// initializer.
        /// </summary>
        public List<PKUserInfo> vMemberInfo {
            get;
            set;
        }
        public string sTeamName
        {
            get
            {
                return this._sTeamName;
            }
            set
            {
                this._sTeamName = value;
            }
        }
        public long lTeamScore
        {
            get
            {
                return this._lTeamScore;
            }
            set
            {
                this._lTeamScore = value;
            }
        }
        /// <summary>
        /// Exposes the int field as int; changing either one to long alters the type written at tag
        /// 3.
        /// </summary>
        public int lScoreLevel
        {
            get
            {
                return this._lScoreLevel;
            }
            set
            {
                this._lScoreLevel = value;
            }
        }
        public long lNextLevelScore
        {
            get
            {
                return this._lNextLevelScore;
            }
            set
            {
                this._lNextLevelScore = value;
            }
        }
        public int iIsReady
        {
            get
            {
                return this._iIsReady;
            }
            set
            {
                this._iIsReady = value;
            }
        }
        public long lTeamPopularity
        {
            get
            {
                return this._lTeamPopularity;
            }
            set
            {
                this._lTeamPopularity = value;
            }
        }
        public int iPopularityLevel
        {
            get
            {
                return this._iPopularityLevel;
            }
            set
            {
                this._iPopularityLevel = value;
            }
        }
        public long lCurrentLevelPopularity
        {
            get
            {
                return this._lCurrentLevelPopularity;
            }
            set
            {
                this._lCurrentLevelPopularity = value;
            }
        }
        public long lNextLevelPopularity
        {
            get
            {
                return this._lNextLevelPopularity;
            }
            set
            {
                this._lNextLevelPopularity = value;
            }
        }
        /// <summary>
        /// Tag order: member list, name, score (2), score level (3), next-level score (4), ready
        /// flag (5), popularity (6), popularity level (7), then current-level and next-level
        /// popularity (8 and 9). ReadFrom must use the same numbers.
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
        }
        /// <summary>
        /// Every tag is optional and defaults to the current value, so a stream holding only tags 0
        /// and 1 updates the members and name and leaves every score and popularity field
        /// unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The existing list is passed as the template for the element type; the cast restores
            // List<PKUserInfo>.
            vMemberInfo = (List<PKUserInfo>)_is.Read<List<PKUserInfo>>(vMemberInfo, 0, is_require: false);
            sTeamName = _is.Read(sTeamName, 1, is_require: false);
            lTeamScore = _is.Read(lTeamScore, 2, is_require: false);
            lScoreLevel = _is.Read(lScoreLevel, 3, is_require: false);
            lNextLevelScore = _is.Read(lNextLevelScore, 4, is_require: false);
            iIsReady = _is.Read(iIsReady, 5, is_require: false);
            lTeamPopularity = _is.Read(lTeamPopularity, 6, is_require: false);
            iPopularityLevel = _is.Read(iPopularityLevel, 7, is_require: false);
            lCurrentLevelPopularity = _is.Read(lCurrentLevelPopularity, 8, is_require: false);
            lNextLevelPopularity = _is.Read(lNextLevelPopularity, 9, is_require: false);
        }
        /// <summary>
        /// Display follows the same tag order, so a dump reads in wire order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(vMemberInfo, "vMemberInfo");
            jceDisplayer.Display(sTeamName, "sTeamName");
            jceDisplayer.Display(lTeamScore, "lTeamScore");
            jceDisplayer.Display(lScoreLevel, "lScoreLevel");
            jceDisplayer.Display(lNextLevelScore, "lNextLevelScore");
            jceDisplayer.Display(iIsReady, "iIsReady");
            jceDisplayer.Display(lTeamPopularity, "lTeamPopularity");
            jceDisplayer.Display(iPopularityLevel, "iPopularityLevel");
            jceDisplayer.Display(lCurrentLevelPopularity, "lCurrentLevelPopularity");
            jceDisplayer.Display(lNextLevelPopularity, "lNextLevelPopularity");
        }
    }
}
