/*
 * Defines Jce structs for a match and video-album display, nested as a tree. SSMatchInfo holds a
 * list of SSMatchRoundInfo and one SSVideoAlbumInfo, each round holds lists of SSMatchTeamInfo and
 * SSMatchPresenterInfo, and the album holds a list of MomentInfo. Every class follows one pattern:
 * private backing fields behind get/set properties, plus WriteTo, ReadFrom and Display, which
 * encode, decode and print the fields by tag number in one fixed order. Scalar fields start at
 * zero or empty string, while the list and nested-struct properties start null until assigned.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    // 旅游页视频专题项信息
    public sealed class SSVideoAlbumInfo : JceStruct
    {
        // 专题ID
        private int _iAlbumId = 0;
        /// <summary>
        /// Tag numbers restart at 0 in each class, so the tag a field uses only has meaning within
        /// its own struct. Here iAlbumId is tag 0 of the album.
        /// </summary>
        public int iAlbumId
        {
            get { return _iAlbumId; }
            set { _iAlbumId = value; }
        }

        // 专题标题
        private string _sAlbumTitle = "";
        public string sAlbumTitle
        {
            get { return _sAlbumTitle; }
            set { _sAlbumTitle = value; }
        }

        // 视频数量
        private int _iVideoNum = 0;
        /// <summary>
        /// iVideoNum is stored independently of vMoments. Nothing here keeps it equal to
        /// vMoments.Count, so the number it reports can differ from the number of moments actually
        /// carried.
        /// </summary>
        public int iVideoNum
        {
            get { return _iVideoNum; }
            set { _iVideoNum = value; }
        }

        // 封面URL
        private string _sAlbumCover = "";
        public string sAlbumCover
        {
            get { return _sAlbumCover; }
            set { _sAlbumCover = value; }
        }

        // 专题下视频的标题
        private string _sFeedVideoTitle = "";
        public string sFeedVideoTitle
        {
            get { return _sFeedVideoTitle; }
            set { _sFeedVideoTitle = value; }
        }

        // 专题URL
        private string _sAlbumUrl = "";
        public string sAlbumUrl
        {
            get { return _sAlbumUrl; }
            set { _sAlbumUrl = value; }
        }

        // 视频列表
        public List<MomentInfo> vMoments { get; set; }

        // 专题浏览量
        private int _iTopicViews = 0;
        /// <summary>
        /// Being an int, the view count can hold values only up to int.MaxValue, 2,147,483,647.
        /// </summary>
        public int iTopicViews
        {
            get { return _iTopicViews; }
            set { _iTopicViews = value; }
        }

        #region Serialization.

        /// <summary>
        /// Writes tags 0 to 7 in order, with the extra true argument only on string fields.
        /// vMoments has no initializer, so it is passed as tag 6 exactly as it stands, null
        /// included.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAlbumId, 0);
            _os.Write(sAlbumTitle, 1, true);
            _os.Write(iVideoNum, 2);
            _os.Write(sAlbumCover, 3, true);
            _os.Write(sFeedVideoTitle, 4, true);
            _os.Write(sAlbumUrl, 5, true);
            _os.Write(vMoments, 6);
            _os.Write(iTopicViews, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAlbumId = _is.Read(iAlbumId, 0, false);
            sAlbumTitle = _is.Read(sAlbumTitle, 1, false);
            iVideoNum = _is.Read(iVideoNum, 2, false);
            sAlbumCover = _is.Read(sAlbumCover, 3, false);
            sFeedVideoTitle = _is.Read(sFeedVideoTitle, 4, false);
            sAlbumUrl = _is.Read(sAlbumUrl, 5, false);
            // The list comes back through a Read overload whose result must be cast to
            // List<MomentInfo>. It uses tag 6, the same tag WriteTo gives vMoments.
            vMoments = (List<MomentInfo>)_is.Read(vMoments, 6, false);
            iTopicViews = _is.Read(iTopicViews, 7, false);
        }

        /// <summary>
        /// Prints the fields in tag order under their property names, passing vMoments whole to the
        /// displayer.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iAlbumId, "iAlbumId");
            _ds.Display(sAlbumTitle, "sAlbumTitle");
            _ds.Display(iVideoNum, "iVideoNum");
            _ds.Display(sAlbumCover, "sAlbumCover");
            _ds.Display(sFeedVideoTitle, "sFeedVideoTitle");
            _ds.Display(sAlbumUrl, "sAlbumUrl");
            _ds.Display(vMoments, "vMoments");
            _ds.Display(iTopicViews, "iTopicViews");
        }

        #endregion
    }

    // 比赛信息（旅游页使用）
    public sealed class SSMatchInfo : JceStruct
    {
        // 比赛ID
        private int _iMatchId = 0;
        public int iMatchId
        {
            get { return _iMatchId; }
            set { _iMatchId = value; }
        }

        // 比赛标题
        private string _sMatchTitle = "";
        public string sMatchTitle
        {
            get { return _sMatchTitle; }
            set { _sMatchTitle = value; }
        }

        // 比赛开始时间
        private int _iStartTime = 0;
        /// <summary>
        /// iStartTime and iEndTime are plain ints with no check that the start comes before the
        /// end. Each round below carries its own separate pair of times.
        /// </summary>
        public int iStartTime
        {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        // 比赛结束时间
        private int _iEndTime = 0;
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }

        // 比赛的URL
        private string _sMatchUrl = "";
        public string sMatchUrl
        {
            get { return _sMatchUrl; }
            set { _sMatchUrl = value; }
        }

        // 比赛轮次信息
        public List<SSMatchRoundInfo> vRound { get; set; }

        // 比赛的视频专题
        public SSVideoAlbumInfo tMatchVideoAlbum { get; set; }

        // 比赛logo
        private string _sMatchLogo = "";
        public string sMatchLogo
        {
            get { return _sMatchLogo; }
            set { _sMatchLogo = value; }
        }

        // 比赛的直播间URL
        private string _sMatchRoomUrl = "";
        public string sMatchRoomUrl
        {
            get { return _sMatchRoomUrl; }
            set { _sMatchRoomUrl = value; }
        }

        #region Serialization.

        /// <summary>
        /// Writes tags 0 to 8. vRound (tag 5) and tMatchVideoAlbum (tag 6) are nested Jce values,
        /// so one match encodes its rounds, their teams and presenters, and the album with its
        /// moments inside this single call. Both properties are uninitialized unless set.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMatchId, 0);
            _os.Write(sMatchTitle, 1, true);
            _os.Write(iStartTime, 2);
            _os.Write(iEndTime, 3);
            _os.Write(sMatchUrl, 4, true);
            _os.Write(vRound, 5);
            _os.Write(tMatchVideoAlbum, 6);
            _os.Write(sMatchLogo, 7, true);
            _os.Write(sMatchRoomUrl, 8, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iMatchId = _is.Read(iMatchId, 0, false);
            sMatchTitle = _is.Read(sMatchTitle, 1, false);
            iStartTime = _is.Read(iStartTime, 2, false);
            iEndTime = _is.Read(iEndTime, 3, false);
            sMatchUrl = _is.Read(sMatchUrl, 4, false);
            // The cast restores the list type from the Read overload. The current vRound goes in
            // with tag 5, matching WriteTo.
            vRound = (List<SSMatchRoundInfo>)_is.Read(vRound, 5, false);
            // The album is decoded from tag 6 and cast back to SSVideoAlbumInfo, so its own tags 0
            // to 7 are read inside this one tag.
            tMatchVideoAlbum = (SSVideoAlbumInfo)_is.Read(tMatchVideoAlbum, 6, false);
            sMatchLogo = _is.Read(sMatchLogo, 7, false);
            sMatchRoomUrl = _is.Read(sMatchRoomUrl, 8, false);
        }

        /// <summary>
        /// Prints the match fields in tag order, passing the round list and the album whole to the
        /// displayer.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iMatchId, "iMatchId");
            _ds.Display(sMatchTitle, "sMatchTitle");
            _ds.Display(iStartTime, "iStartTime");
            _ds.Display(iEndTime, "iEndTime");
            _ds.Display(sMatchUrl, "sMatchUrl");
            _ds.Display(vRound, "vRound");
            _ds.Display(tMatchVideoAlbum, "tMatchVideoAlbum");
            _ds.Display(sMatchLogo, "sMatchLogo");
            _ds.Display(sMatchRoomUrl, "sMatchRoomUrl");
        }

        #endregion
    }

    // 比赛轮次信息
    public sealed class SSMatchRoundInfo : JceStruct
    {
        // 比赛轮次ID
        private int _iRoundId = 0;
        public int iRoundId
        {
            get { return _iRoundId; }
            set { _iRoundId = value; }
        }

        // 比赛ID
        private int _iMatchId = 0;
        /// <summary>
        /// iMatchId repeats the owning match's ID. No code in these classes checks that it equals
        /// the iMatchId of the SSMatchInfo whose vRound holds this round.
        /// </summary>
        public int iMatchId
        {
            get { return _iMatchId; }
            set { _iMatchId = value; }
        }

        // 比赛轮次标题
        private string _sRoundTitle = "";
        public string sRoundTitle
        {
            get { return _sRoundTitle; }
            set { _sRoundTitle = value; }
        }

        // 比赛轮次开始时间
        private int _iStartTime = 0;
        public int iStartTime
        {
            get { return _iStartTime; }
            set { _iStartTime = value; }
        }

        // 比赛轮次结束时间
        private int _iEndTime = 0;
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }

        // 比赛队伍信息列表
        public List<SSMatchTeamInfo> vTeam { get; set; }

        // 直播状态
        private int _eLiveState = 0;
        /// <summary>
        /// Although the name has an e prefix, the field is a plain int. No value is given a meaning
        /// in this code; it is simply passed through as tag 6.
        /// </summary>
        public int eLiveState
        {
            get { return _eLiveState; }
            set { _eLiveState = value; }
        }

        // 是否已订阅
        private bool _bSubscribed = false;
        public bool bSubscribed
        {
            get { return _bSubscribed; }
            set { _bSubscribed = value; }
        }

        // 事件ID
        private long _lEventId = 0;
        public long lEventId
        {
            get { return _lEventId; }
            set { _lEventId = value; }
        }

        // 比赛主播信息列表
        public List<SSMatchPresenterInfo> vPresenter { get; set; }

        #region Serialization.

        /// <summary>
        /// Writes tags 0 to 9. The two lists, vTeam (tag 5) and vPresenter (tag 9), are
        /// uninitialized unless set, and only sRoundTitle takes the string-only true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRoundId, 0);
            _os.Write(iMatchId, 1);
            _os.Write(sRoundTitle, 2, true);
            _os.Write(iStartTime, 3);
            _os.Write(iEndTime, 4);
            _os.Write(vTeam, 5);
            _os.Write(eLiveState, 6);
            _os.Write(bSubscribed, 7);
            _os.Write(lEventId, 8);
            _os.Write(vPresenter, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iRoundId = _is.Read(iRoundId, 0, false);
            iMatchId = _is.Read(iMatchId, 1, false);
            sRoundTitle = _is.Read(sRoundTitle, 2, false);
            iStartTime = _is.Read(iStartTime, 3, false);
            iEndTime = _is.Read(iEndTime, 4, false);
            // Both list reads cast the result back to their element list type, using the same tags
            // WriteTo gives them (5 and 9).
            vTeam = (List<SSMatchTeamInfo>)_is.Read(vTeam, 5, false);
            eLiveState = _is.Read(eLiveState, 6, false);
            bSubscribed = _is.Read(bSubscribed, 7, false);
            lEventId = _is.Read(lEventId, 8, false);
            vPresenter = (List<SSMatchPresenterInfo>)_is.Read(vPresenter, 9, false);
        }

        /// <summary>
        /// Prints the round fields in tag order, passing the team and presenter lists whole to the
        /// displayer.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRoundId, "iRoundId");
            _ds.Display(iMatchId, "iMatchId");
            _ds.Display(sRoundTitle, "sRoundTitle");
            _ds.Display(iStartTime, "iStartTime");
            _ds.Display(iEndTime, "iEndTime");
            _ds.Display(vTeam, "vTeam");
            _ds.Display(eLiveState, "eLiveState");
            _ds.Display(bSubscribed, "bSubscribed");
            _ds.Display(lEventId, "lEventId");
            _ds.Display(vPresenter, "vPresenter");
        }

        #endregion
    }

    // 比赛队伍信息
    public sealed class SSMatchTeamInfo : JceStruct
    {
        // 比赛队伍ID
        private int _iTeamId = 0;
        public int iTeamId
        {
            get { return _iTeamId; }
            set { _iTeamId = value; }
        }

        // 比赛队伍名称
        private string _sTeamName = "";
        public string sTeamName
        {
            get { return _sTeamName; }
            set { _sTeamName = value; }
        }

        // 比赛队伍URL
        private string _sTeamUrl = "";
        public string sTeamUrl
        {
            get { return _sTeamUrl; }
            set { _sTeamUrl = value; }
        }

        // 比赛分数
        private int _iScore = 0;
        /// <summary>
        /// The score is kept per team, as tag 3. Comparing teams means reading iScore across the
        /// entries of the round's vTeam list.
        /// </summary>
        public int iScore
        {
            get { return _iScore; }
            set { _iScore = value; }
        }

        #region Serialization.

        /// <summary>
        /// Writes the four team fields as tags 0 to 3. The two strings carry the extra true
        /// argument, like every other string field in these structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTeamId, 0);
            _os.Write(sTeamName, 1, true);
            _os.Write(sTeamUrl, 2, true);
            _os.Write(iScore, 3);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag, assigning each result back to its property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iTeamId = _is.Read(iTeamId, 0, false);
            sTeamName = _is.Read(sTeamName, 1, false);
            sTeamUrl = _is.Read(sTeamUrl, 2, false);
            iScore = _is.Read(iScore, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTeamId, "iTeamId");
            _ds.Display(sTeamName, "sTeamName");
            _ds.Display(sTeamUrl, "sTeamUrl");
            _ds.Display(iScore, "iScore");
        }

        #endregion
    }

    // 比赛主播信息
    public sealed class SSMatchPresenterInfo : JceStruct
    {
        // 主播PID
        private long _lPid = 0;
        /// <summary>
        /// lPid is a long while iRoomId is an int. Each is written with its own Write overload, so
        /// changing a field's type also changes which overload encodes it.
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        // 主播房间ID
        private int _iRoomId = 0;
        public int iRoomId
        {
            get { return _iRoomId; }
            set { _iRoomId = value; }
        }

        // 主播房间URL
        private string _sRoomUrl = "";
        public string sRoomUrl
        {
            get { return _sRoomUrl; }
            set { _sRoomUrl = value; }
        }

        #region Serialization.

        /// <summary>
        /// Writes tags 0 to 2 in order, with the true argument only on the sRoomUrl string.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(iRoomId, 1);
            _os.Write(sRoomUrl, 2, true);
        }

        /// <summary>
        /// Reads the same three tags back, passing each current value with false as in the other
        /// structs.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            iRoomId = _is.Read(iRoomId, 1, false);
            sRoomUrl = _is.Read(sRoomUrl, 2, false);
        }

        /// <summary>
        /// Prints the three presenter fields under their property names in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(iRoomId, "iRoomId");
            _ds.Display(sRoomUrl, "sRoomUrl");
        }

        #endregion
    }
}
