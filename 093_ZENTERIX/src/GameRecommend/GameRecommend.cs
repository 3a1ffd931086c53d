/*
 * Defines message structures that travel in the JCE tag-based binary encoding: two
 * request/response pairs (rank list and tag list) plus the item structs that those responses and
 * other messages carry. Every struct extends JceStruct and implements the same three methods.
 * WriteTo puts each field on a JceOutputStream under a fixed numeric tag, ReadFrom pulls the same
 * tags back from a JceInputStream, and Display appends a labelled text dump through JceDisplayer.
 * Nested structs and lists go through these same calls, so one GetPcMainPageRankListRsp carries
 * its MiniGameRankItem entries, and their MiniGameTag entries, in a single stream. Peers match
 * fields by tag number, not by property name or declaration order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace GameRecommend
{
    /// <summary>
    /// Request with three tagged fields, 0 to 2. userId and tPCWebDevice are auto-properties with
    /// no initializer, so they start as null, while version starts at 0 through its backing field.
    /// </summary>
    public sealed class GetPcMainPageRankListReq : JceStruct
    {
        public UserId userId { get; set; }

        private int _version = 0;
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }

        public AdxServer.PCWebDevice tPCWebDevice { get; set; }

        /// <summary>
        /// Writes userId, version and tPCWebDevice under tags 0, 1 and 2. ReadFrom must use the
        /// same numbers, because the other side decodes each value by its tag. Renumbering a field
        /// breaks compatibility with anything built against these tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(userId, 0);
            _os.Write(version, 1);
            _os.Write(tPCWebDevice, 2);
        }

        /// <summary>
        /// Reads tags 0 to 2 in the same ascending order that WriteTo uses. The false argument
        /// marks each tag as not required, and the current property value is passed in as the
        /// starting value for the read.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            userId = _is.Read(userId, 0, false);
            version = _is.Read(version, 1, false);
            tPCWebDevice = _is.Read(tPCWebDevice, 2, false);
        }

        /// <summary>
        /// Appends a labelled dump of the three fields to _os at indent level _level. It changes no
        /// state and has no effect on the encoded bytes.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(userId, "userId");
            _ds.Display(version, "version");
            _ds.Display(tPCWebDevice, "tPCWebDevice");
        }
    }

    /// <summary>
    /// Response with a status code and message, three lists of PcMainPageRankGameInfo, three
    /// rank-name strings and a list of MiniGameRankItem. The int and string fields start at 0 and
    /// empty through backing fields. The four List properties have no initializer and start as
    /// null, so code that adds to them on a fresh instance must assign a list first.
    /// </summary>
    public sealed class GetPcMainPageRankListRsp : JceStruct
    {
        private int _code = 0;
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _message = "";
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// hotList, newList and webList share the element type PcMainPageRankGameInfo and are told
        /// apart on the wire only by tags 2, 3 and 4.
        /// </summary>
        public List<PcMainPageRankGameInfo> hotList { get; set; }

        public List<PcMainPageRankGameInfo> newList { get; set; }

        public List<PcMainPageRankGameInfo> webList { get; set; }

        /// <summary>
        /// The three rank-name strings take tags 5, 6 and 7, directly after the three lists.
        /// </summary>
        private string _firstRankName = "";
        public string firstRankName
        {
            get { return _firstRankName; }
            set { _firstRankName = value; }
        }

        private string _secondRankName = "";
        public string secondRankName
        {
            get { return _secondRankName; }
            set { _secondRankName = value; }
        }

        private string _thirdRankName = "";
        public string thirdRankName
        {
            get { return _thirdRankName; }
            set { _thirdRankName = value; }
        }

        /// <summary>
        /// miniGameList goes under tag 9; tag 8 is neither written nor read by this struct.
        /// </summary>
        public List<MiniGameRankItem> miniGameList { get; set; }

        /// <summary>
        /// Writes nine fields. String fields pass a trailing true to Write, which the int and list
        /// fields do not. The tag sequence runs 0 to 7 and then jumps to 9, and ReadFrom repeats
        /// that jump, so a new field given tag 8 must be added to both methods with that number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(code, 0);
            _os.Write(message, 1, true);
            _os.Write(hotList, 2);
            _os.Write(newList, 3);
            _os.Write(webList, 4);
            _os.Write(firstRankName, 5, true);
            _os.Write(secondRankName, 6, true);
            _os.Write(thirdRankName, 7, true);
            _os.Write(miniGameList, 9);
        }

        /// <summary>
        /// Reads the same tags in the same order, each optional. If an encoded response omits one,
        /// for example miniGameList, that property keeps the value it held before the read, which
        /// is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
            message = _is.Read(message, 1, false);
            hotList = _is.Read(hotList, 2, false);
            newList = _is.Read(newList, 3, false);
            webList = _is.Read(webList, 4, false);
            firstRankName = _is.Read(firstRankName, 5, false);
            secondRankName = _is.Read(secondRankName, 6, false);
            thirdRankName = _is.Read(thirdRankName, 7, false);
            miniGameList = _is.Read(miniGameList, 9, false);
        }

        /// <summary>
        /// Dumps all nine fields by name in write order, including the lists and their elements.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(code, "code");
            _ds.Display(message, "message");
            _ds.Display(hotList, "hotList");
            _ds.Display(newList, "newList");
            _ds.Display(webList, "webList");
            _ds.Display(firstRankName, "firstRankName");
            _ds.Display(secondRankName, "secondRankName");
            _ds.Display(thirdRankName, "thirdRankName");
            _ds.Display(miniGameList, "miniGameList");
        }
    }

    /// <summary>
    /// Request with a single field, userId under tag 0. A fresh instance has userId null until it
    /// is assigned.
    /// </summary>
    public sealed class GetPcMainPageTagListReq : JceStruct
    {
        public UserId userId { get; set; }

        /// <summary>
        /// Writes only tag 0; ReadFrom and Display cover the same single field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(userId, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            userId = _is.Read(userId, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(userId, "userId");
        }
    }

    /// <summary>
    /// Response pairing a code and message with a list of PcMainPageTagInfo under tag 2. code
    /// starts at 0 and message starts empty, while list starts as null.
    /// </summary>
    public sealed class GetPcMainPageTagListRsp : JceStruct
    {
        private int _code = 0;
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _message = "";
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }

        public List<PcMainPageTagInfo> list { get; set; }

        /// <summary>
        /// code, message and list go under tags 0, 1 and 2. The message passes the extra true
        /// argument that string fields use throughout these structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(code, 0);
            _os.Write(message, 1, true);
            _os.Write(list, 2);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag with every field optional. A stream holding only tag 0 still
        /// decodes, and message and list keep their prior values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
            message = _is.Read(message, 1, false);
            list = _is.Read(list, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(code, "code");
            _ds.Display(message, "message");
            _ds.Display(list, "list");
        }
    }

    /// <summary>
    /// Entry of GetPcMainPageRankListRsp.miniGameList with eight fields on tags 0 to 7, with no
    /// gaps. The six scalar fields start empty or at 0. vTags and tRetMiniProgram start as null.
    /// </summary>
    public sealed class MiniGameRankItem : JceStruct
    {
        private string _sId = "";
        public string sId
        {
            get { return _sId; }
            set { _sId = value; }
        }

        private string _sName = "";
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        private string _sIcon = "";
        public string sIcon
        {
            get { return _sIcon; }
            set { _sIcon = value; }
        }

        /// <summary>
        /// vTags is a list of MiniGameTag, so writing this item also writes each element's sTagName
        /// and iTagId through MiniGameTag.WriteTo, nested inside this item's encoding.
        /// </summary>
        public List<MiniGameTag> vTags { get; set; }

        /// <summary>
        /// iIsAd is an int, not a bool, so any integer value passes through encoding unchanged.
        /// Nothing in this struct gives particular values a meaning.
        /// </summary>
        private int _iIsAd = 0;
        public int iIsAd
        {
            get { return _iIsAd; }
            set { _iIsAd = value; }
        }

        /// <summary>
        /// tRetMiniProgram is the AD.RetMiniProgram struct and is written as a nested struct under
        /// tag 5.
        /// </summary>
        public AD.RetMiniProgram tRetMiniProgram { get; set; }

        private string _sDesc = "";
        public string sDesc
        {
            get { return _sDesc; }
            set { _sDesc = value; }
        }

        private string _sGameConf = "";
        public string sGameConf
        {
            get { return _sGameConf; }
            set { _sGameConf = value; }
        }

        /// <summary>
        /// Writes tags 0 to 7 in order. The string fields add the true argument; vTags, iIsAd and
        /// tRetMiniProgram do not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sId, 0, true);
            _os.Write(sName, 1, true);
            _os.Write(sIcon, 2, true);
            _os.Write(vTags, 3);
            _os.Write(iIsAd, 4);
            _os.Write(tRetMiniProgram, 5);
            _os.Write(sDesc, 6, true);
            _os.Write(sGameConf, 7, true);
        }

        /// <summary>
        /// Reads tags 0 through 7 in the order WriteTo uses, each one optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sId = _is.Read(sId, 0, false);
            sName = _is.Read(sName, 1, false);
            sIcon = _is.Read(sIcon, 2, false);
            vTags = _is.Read(vTags, 3, false);
            iIsAd = _is.Read(iIsAd, 4, false);
            tRetMiniProgram = _is.Read(tRetMiniProgram, 5, false);
            sDesc = _is.Read(sDesc, 6, false);
            sGameConf = _is.Read(sGameConf, 7, false);
        }

        /// <summary>
        /// Dumps the eight fields by name in tag order, with vTags and tRetMiniProgram shown
        /// nested.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sId, "sId");
            _ds.Display(sName, "sName");
            _ds.Display(sIcon, "sIcon");
            _ds.Display(vTags, "vTags");
            _ds.Display(iIsAd, "iIsAd");
            _ds.Display(tRetMiniProgram, "tRetMiniProgram");
            _ds.Display(sDesc, "sDesc");
            _ds.Display(sGameConf, "sGameConf");
        }
    }

    /// <summary>
    /// Two-field struct with sTagName under tag 0 and iTagId under tag 1, defaulting to empty and
    /// 0. It appears as an element of MiniGameRankItem.vTags.
    /// </summary>
    public sealed class MiniGameTag : JceStruct
    {
        private string _sTagName = "";
        public string sTagName
        {
            get { return _sTagName; }
            set { _sTagName = value; }
        }

        private int _iTagId = 0;
        public int iTagId
        {
            get { return _iTagId; }
            set { _iTagId = value; }
        }

        /// <summary>
        /// The string comes first at tag 0 and the int second at tag 1; ReadFrom and Display follow
        /// the same order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTagName, 0, true);
            _os.Write(iTagId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sTagName = _is.Read(sTagName, 0, false);
            iTagId = _is.Read(iTagId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTagName, "sTagName");
            _ds.Display(iTagId, "iTagId");
        }
    }

    /// <summary>
    /// Game record with thirteen tagged fields. Tags jump from 2 to 7, so tags 3 through 6 are
    /// neither written nor read. Numbering then runs without gaps from adrPackageName at 7 to
    /// gameType at 16. Every field starts at 0 or empty except tags, a string list that starts as
    /// null.
    /// </summary>
    public sealed class PcAllGameInfo : JceStruct
    {
        /// <summary>
        /// gameId is a long here, as in PcMainPageBannerInfo, so identifiers outside the int range
        /// survive a round trip.
        /// </summary>
        private long _gameId = 0;
        public long gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }

        private string _gameName = "";
        public string gameName
        {
            get { return _gameName; }
            set { _gameName = value; }
        }

        private string _logo = "";
        public string logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        private string _adrPackageName = "";
        public string adrPackageName
        {
            get { return _adrPackageName; }
            set { _adrPackageName = value; }
        }

        private string _adrVersionName = "";
        public string adrVersionName
        {
            get { return _adrVersionName; }
            set { _adrVersionName = value; }
        }

        private string _apkInfo = "";
        public string apkInfo
        {
            get { return _apkInfo; }
            set { _apkInfo = value; }
        }

        /// <summary>
        /// tags is a plain list of strings under tag 10. It is separate from the MiniGameTag
        /// structs that MiniGameRankItem uses.
        /// </summary>
        public List<string> tags { get; set; }

        private string _gameIntro = "";
        public string gameIntro
        {
            get { return _gameIntro; }
            set { _gameIntro = value; }
        }

        private string _actName = "";
        public string actName
        {
            get { return _actName; }
            set { _actName = value; }
        }

        private int _isReserve = 0;
        public int isReserve
        {
            get { return _isReserve; }
            set { _isReserve = value; }
        }

        private int _postStatus = 0;
        public int postStatus
        {
            get { return _postStatus; }
            set { _postStatus = value; }
        }

        private string _gameBrief = "";
        public string gameBrief
        {
            get { return _gameBrief; }
            set { _gameBrief = value; }
        }

        private int _gameType = 0;
        public int gameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }

        /// <summary>
        /// Writes tags 0, 1 and 2, then 7 through 16. The modifier order override public is
        /// equivalent to public override. Any field added in the 3 to 6 gap must get the same
        /// number in ReadFrom.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(gameName, 1, true);
            _os.Write(logo, 2, true);
            _os.Write(adrPackageName, 7, true);
            _os.Write(adrVersionName, 8, true);
            _os.Write(apkInfo, 9, true);
            _os.Write(tags, 10);
            _os.Write(gameIntro, 11, true);
            _os.Write(actName, 12, true);
            _os.Write(isReserve, 13);
            _os.Write(postStatus, 14);
            _os.Write(gameBrief, 15, true);
            _os.Write(gameType, 16);
        }

        /// <summary>
        /// Reads the same thirteen tags as WriteTo, in the same ascending order, all optional.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
            logo = _is.Read(logo, 2, false);
            adrPackageName = _is.Read(adrPackageName, 7, false);
            adrVersionName = _is.Read(adrVersionName, 8, false);
            apkInfo = _is.Read(apkInfo, 9, false);
            tags = _is.Read(tags, 10, false);
            gameIntro = _is.Read(gameIntro, 11, false);
            actName = _is.Read(actName, 12, false);
            isReserve = _is.Read(isReserve, 13, false);
            postStatus = _is.Read(postStatus, 14, false);
            gameBrief = _is.Read(gameBrief, 15, false);
            gameType = _is.Read(gameType, 16, false);
        }

        /// <summary>
        /// Dumps the thirteen fields by name in tag order. The tag gap does not show in the output,
        /// because Display prints names rather than tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(gameName, "gameName");
            _ds.Display(logo, "logo");
            _ds.Display(adrPackageName, "adrPackageName");
            _ds.Display(adrVersionName, "adrVersionName");
            _ds.Display(apkInfo, "apkInfo");
            _ds.Display(tags, "tags");
            _ds.Display(gameIntro, "gameIntro");
            _ds.Display(actName, "actName");
            _ds.Display(isReserve, "isReserve");
            _ds.Display(postStatus, "postStatus");
            _ds.Display(gameBrief, "gameBrief");
            _ds.Display(gameType, "gameType");
        }
    }

    /// <summary>
    /// Holds six fields, five long identifiers and one string, under tags 0, 1, 2, 6, 8 and 9. Tags
    /// 3, 4, 5 and 7 are skipped in both directions.
    /// </summary>
    public sealed class PcGameActConfig : JceStruct
    {
        /// <summary>
        /// id is a long here, while PcGameBoxActConfigInfo.id is an int. Copying from this struct
        /// to that one needs an explicit narrowing conversion, which cannot hold values above
        /// int.MaxValue.
        /// </summary>
        private long _id = 0;
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private long _actId = 0;
        public long actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        private long _lotteryComponentId = 0;
        public long lotteryComponentId
        {
            get { return _lotteryComponentId; }
            set { _lotteryComponentId = value; }
        }

        private long _taskComponentId = 0;
        public long taskComponentId
        {
            get { return _taskComponentId; }
            set { _taskComponentId = value; }
        }

        private long _dailySignTaskId = 0;
        public long dailySignTaskId
        {
            get { return _dailySignTaskId; }
            set { _dailySignTaskId = value; }
        }

        private string _actBgImg = "";
        public string actBgImg
        {
            get { return _actBgImg; }
            set { _actBgImg = value; }
        }

        /// <summary>
        /// Writes the longs at tags 0, 1, 2, 6 and 8 and actBgImg at tag 9. Only actBgImg passes
        /// the extra true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(actId, 1);
            _os.Write(lotteryComponentId, 2);
            _os.Write(taskComponentId, 6);
            _os.Write(dailySignTaskId, 8);
            _os.Write(actBgImg, 9, true);
        }

        /// <summary>
        /// Reads the same six tags. If a stream lacks tag 6 or tag 8, taskComponentId or
        /// dailySignTaskId keeps its previous value, which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            actId = _is.Read(actId, 1, false);
            lotteryComponentId = _is.Read(lotteryComponentId, 2, false);
            taskComponentId = _is.Read(taskComponentId, 6, false);
            dailySignTaskId = _is.Read(dailySignTaskId, 8, false);
            actBgImg = _is.Read(actBgImg, 9, false);
        }

        /// <summary>
        /// Dumps the six fields by name in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(actId, "actId");
            _ds.Display(lotteryComponentId, "lotteryComponentId");
            _ds.Display(taskComponentId, "taskComponentId");
            _ds.Display(dailySignTaskId, "dailySignTaskId");
            _ds.Display(actBgImg, "actBgImg");
        }
    }

    /// <summary>
    /// Three strings, actName, actFullName and jumpUrl, under tags 0, 1 and 2, each starting empty.
    /// </summary>
    public sealed class PcGameActConfInfo : JceStruct
    {
        private string _actName = "";
        public string actName
        {
            get { return _actName; }
            set { _actName = value; }
        }

        private string _actFullName = "";
        public string actFullName
        {
            get { return _actFullName; }
            set { _actFullName = value; }
        }

        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }

        /// <summary>
        /// All three fields are strings, so every Write here passes the true argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(actName, 0, true);
            _os.Write(actFullName, 1, true);
            _os.Write(jumpUrl, 2, true);
        }

        /// <summary>
        /// Reads tags 0 to 2 in order, each optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            actName = _is.Read(actName, 0, false);
            actFullName = _is.Read(actFullName, 1, false);
            jumpUrl = _is.Read(jumpUrl, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(actName, "actName");
            _ds.Display(actFullName, "actFullName");
            _ds.Display(jumpUrl, "jumpUrl");
        }
    }

    /// <summary>
    /// Holds seventeen fields on tags 0 to 17, with tag 14 skipped. Identifiers and counters are
    /// int or long, and text and URL fields are strings. None start as null, because every field
    /// has a private backing field with a 0 or empty default.
    /// </summary>
    public sealed class PcGameBoxActConfigInfo : JceStruct
    {
        private int _id = 0;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _actType = 0;
        public int actType
        {
            get { return _actType; }
            set { _actType = value; }
        }

        private string _actName = "";
        public string actName
        {
            get { return _actName; }
            set { _actName = value; }
        }

        private string _title = "";
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _subTitle = "";
        public string subTitle
        {
            get { return _subTitle; }
            set { _subTitle = value; }
        }

        private string _exchangeUrlText = "";
        public string exchangeUrlText
        {
            get { return _exchangeUrlText; }
            set { _exchangeUrlText = value; }
        }

        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }

        private long _actId = 0;
        public long actId
        {
            get { return _actId; }
            set { _actId = value; }
        }

        private long _signComponentId = 0;
        public long signComponentId
        {
            get { return _signComponentId; }
            set { _signComponentId = value; }
        }

        private long _pointComponentId = 0;
        public long pointComponentId
        {
            get { return _pointComponentId; }
            set { _pointComponentId = value; }
        }

        private long _taskComponentId = 0;
        public long taskComponentId
        {
            get { return _taskComponentId; }
            set { _taskComponentId = value; }
        }

        private long _actTaskId = 0;
        public long actTaskId
        {
            get { return _actTaskId; }
            set { _actTaskId = value; }
        }

        private string _entryIconUrl = "";
        public string entryIconUrl
        {
            get { return _entryIconUrl; }
            set { _entryIconUrl = value; }
        }

        /// <summary>
        /// entryIconFreq is an int at tag 13. The actTipsFreq and actTipsExpire fields that follow
        /// are longs at tags 15 and 16, so the three differ in width even though the first two
        /// share a naming pattern.
        /// </summary>
        private int _entryIconFreq = 0;
        public int entryIconFreq
        {
            get { return _entryIconFreq; }
            set { _entryIconFreq = value; }
        }

        private long _actTipsFreq = 0;
        public long actTipsFreq
        {
            get { return _actTipsFreq; }
            set { _actTipsFreq = value; }
        }

        private long _actTipsExpire = 0;
        public long actTipsExpire
        {
            get { return _actTipsExpire; }
            set { _actTipsExpire = value; }
        }

        private string _actTipsText = "";
        public string actTipsText
        {
            get { return _actTipsText; }
            set { _actTipsText = value; }
        }

        /// <summary>
        /// Writes tags 0 through 13, skips 14, and ends with 15, 16 and 17. The gap at 14 must stay
        /// the same in this method and in ReadFrom, or actTipsFreq, actTipsExpire and actTipsText
        /// would no longer match their tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(actType, 1);
            _os.Write(actName, 2, true);
            _os.Write(title, 3, true);
            _os.Write(subTitle, 4, true);
            _os.Write(exchangeUrlText, 5, true);
            _os.Write(jumpUrl, 6, true);
            _os.Write(actId, 7);
            _os.Write(signComponentId, 8);
            _os.Write(pointComponentId, 9);
            _os.Write(taskComponentId, 10);
            _os.Write(actTaskId, 11);
            _os.Write(entryIconUrl, 12, true);
            _os.Write(entryIconFreq, 13);
            _os.Write(actTipsFreq, 15);
            _os.Write(actTipsExpire, 16);
            _os.Write(actTipsText, 17, true);
        }

        /// <summary>
        /// Reads the same seventeen tags in ascending order, each optional, with 14 skipped as in
        /// WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            actType = _is.Read(actType, 1, false);
            actName = _is.Read(actName, 2, false);
            title = _is.Read(title, 3, false);
            subTitle = _is.Read(subTitle, 4, false);
            exchangeUrlText = _is.Read(exchangeUrlText, 5, false);
            jumpUrl = _is.Read(jumpUrl, 6, false);
            actId = _is.Read(actId, 7, false);
            signComponentId = _is.Read(signComponentId, 8, false);
            pointComponentId = _is.Read(pointComponentId, 9, false);
            taskComponentId = _is.Read(taskComponentId, 10, false);
            actTaskId = _is.Read(actTaskId, 11, false);
            entryIconUrl = _is.Read(entryIconUrl, 12, false);
            entryIconFreq = _is.Read(entryIconFreq, 13, false);
            actTipsFreq = _is.Read(actTipsFreq, 15, false);
            actTipsExpire = _is.Read(actTipsExpire, 16, false);
            actTipsText = _is.Read(actTipsText, 17, false);
        }

        /// <summary>
        /// Dumps all seventeen fields by name in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(actType, "actType");
            _ds.Display(actName, "actName");
            _ds.Display(title, "title");
            _ds.Display(subTitle, "subTitle");
            _ds.Display(exchangeUrlText, "exchangeUrlText");
            _ds.Display(jumpUrl, "jumpUrl");
            _ds.Display(actId, "actId");
            _ds.Display(signComponentId, "signComponentId");
            _ds.Display(pointComponentId, "pointComponentId");
            _ds.Display(taskComponentId, "taskComponentId");
            _ds.Display(actTaskId, "actTaskId");
            _ds.Display(entryIconUrl, "entryIconUrl");
            _ds.Display(entryIconFreq, "entryIconFreq");
            _ds.Display(actTipsFreq, "actTipsFreq");
            _ds.Display(actTipsExpire, "actTipsExpire");
            _ds.Display(actTipsText, "actTipsText");
        }
    }

    /// <summary>
    /// Seven fields on tags 0 to 6: five ints, a jumpUrl string, and prizeInfo, a list of
    /// RENDABEX.PrizeInfo. prizeInfo starts as null, and the other fields start at 0 or empty.
    /// </summary>
    public sealed class PcGameRoomUserActInfo : JceStruct
    {
        private int _signTaskStatus = 0;
        public int signTaskStatus
        {
            get { return _signTaskStatus; }
            set { _signTaskStatus = value; }
        }

        private int _lotteryNum = 0;
        public int lotteryNum
        {
            get { return _lotteryNum; }
            set { _lotteryNum = value; }
        }

        private int _totalTaskNum = 0;
        public int totalTaskNum
        {
            get { return _totalTaskNum; }
            set { _totalTaskNum = value; }
        }

        /// <summary>
        /// totalTaskNum and finishTaskNum are independent ints, and nothing here keeps
        /// finishTaskNum at or below totalTaskNum. A consumer turning them into a ratio, such as 3
        /// of 5, has to handle a total of 0 itself.
        /// </summary>
        private int _finishTaskNum = 0;
        public int finishTaskNum
        {
            get { return _finishTaskNum; }
            set { _finishTaskNum = value; }
        }

        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }

        public List<RENDABEX.PrizeInfo> prizeInfo { get; set; }

        private int _signTaskPrizeStatus = 0;
        public int signTaskPrizeStatus
        {
            get { return _signTaskPrizeStatus; }
            set { _signTaskPrizeStatus = value; }
        }

        /// <summary>
        /// Writes tags 0 to 6 in order. jumpUrl is the only field that passes the true argument,
        /// and prizeInfo is written as a list of nested structs under tag 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(signTaskStatus, 0);
            _os.Write(lotteryNum, 1);
            _os.Write(totalTaskNum, 2);
            _os.Write(finishTaskNum, 3);
            _os.Write(jumpUrl, 4, true);
            _os.Write(prizeInfo, 5);
            _os.Write(signTaskPrizeStatus, 6);
        }

        /// <summary>
        /// Reads tags 0 to 6 in the same order, each optional.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            signTaskStatus = _is.Read(signTaskStatus, 0, false);
            lotteryNum = _is.Read(lotteryNum, 1, false);
            totalTaskNum = _is.Read(totalTaskNum, 2, false);
            finishTaskNum = _is.Read(finishTaskNum, 3, false);
            jumpUrl = _is.Read(jumpUrl, 4, false);
            prizeInfo = _is.Read(prizeInfo, 5, false);
            signTaskPrizeStatus = _is.Read(signTaskPrizeStatus, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(signTaskStatus, "signTaskStatus");
            _ds.Display(lotteryNum, "lotteryNum");
            _ds.Display(totalTaskNum, "totalTaskNum");
            _ds.Display(finishTaskNum, "finishTaskNum");
            _ds.Display(jumpUrl, "jumpUrl");
            _ds.Display(prizeInfo, "prizeInfo");
            _ds.Display(signTaskPrizeStatus, "signTaskPrizeStatus");
        }
    }

    /// <summary>
    /// Banner record with fifteen fields on tags 0 and 1, then 3 through 15, so tag 2 is neither
    /// written nor read. Every field has a backing default of 0 or empty, so none start as null.
    /// </summary>
    public sealed class PcMainPageBannerInfo : JceStruct
    {
        private long _gameId = 0;
        public long gameId
        {
            get { return _gameId; }
            set { _gameId = value; }
        }

        private string _gameName = "";
        public string gameName
        {
            get { return _gameName; }
            set { _gameName = value; }
        }

        private string _mainPicUrl = "";
        public string mainPicUrl
        {
            get { return _mainPicUrl; }
            set { _mainPicUrl = value; }
        }

        private string _logoUrl = "";
        public string logoUrl
        {
            get { return _logoUrl; }
            set { _logoUrl = value; }
        }

        private string _recommendText = "";
        public string recommendText
        {
            get { return _recommendText; }
            set { _recommendText = value; }
        }

        private string _adrPackageName = "";
        public string adrPackageName
        {
            get { return _adrPackageName; }
            set { _adrPackageName = value; }
        }

        private string _adrVersionName = "";
        public string adrVersionName
        {
            get { return _adrVersionName; }
            set { _adrVersionName = value; }
        }

        private string _apkInfo = "";
        public string apkInfo
        {
            get { return _apkInfo; }
            set { _apkInfo = value; }
        }

        private string _subscript = "";
        public string subscript
        {
            get { return _subscript; }
            set { _subscript = value; }
        }

        private string _actName = "";
        public string actName
        {
            get { return _actName; }
            set { _actName = value; }
        }

        /// <summary>
        /// isReserve, postStatus and gameType also appear in PcAllGameInfo, but at tags 13, 14 and
        /// 16 there, against 11, 12 and 15 here. Bytes written by one struct therefore do not
        /// decode correctly into the other.
        /// </summary>
        private int _isReserve = 0;
        public int isReserve
        {
            get { return _isReserve; }
            set { _isReserve = value; }
        }

        private int _postStatus = 0;
        public int postStatus
        {
            get { return _postStatus; }
            set { _postStatus = value; }
        }

        /// <summary>
        /// type, at tag 13, is a separate int from gameType at tag 15; neither has a fixed set of
        /// values in this code.
        /// </summary>
        private int _type = 0;
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _jumpUrl = "";
        public string jumpUrl
        {
            get { return _jumpUrl; }
            set { _jumpUrl = value; }
        }

        private int _gameType = 0;
        public int gameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }

        /// <summary>
        /// Writes tags 0 and 1, skips 2, then writes 3 through 15 in order.
        /// </summary>
        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(gameName, 1, true);
            _os.Write(mainPicUrl, 3, true);
            _os.Write(logoUrl, 4, true);
            _os.Write(recommendText, 5, true);
            _os.Write(adrPackageName, 6, true);
            _os.Write(adrVersionName, 7, true);
            _os.Write(apkInfo, 8, true);
            _os.Write(subscript, 9, true);
            _os.Write(actName, 10, true);
            _os.Write(isReserve, 11);
            _os.Write(postStatus, 12);
            _os.Write(type, 13);
            _os.Write(jumpUrl, 14, true);
            _os.Write(gameType, 15);
        }

        /// <summary>
        /// Reads the same tags, with 2 skipped. Because fields are matched by tag, a new field
        /// placed at tag 2 needs matching lines in both this method and WriteTo.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
            mainPicUrl = _is.Read(mainPicUrl, 3, false);
            logoUrl = _is.Read(logoUrl, 4, false);
            recommendText = _is.Read(recommendText, 5, false);
            adrPackageName = _is.Read(adrPackageName, 6, false);
            adrVersionName = _is.Read(adrVersionName, 7, false);
            apkInfo = _is.Read(apkInfo, 8, false);
            subscript = _is.Read(subscript, 9, false);
            actName = _is.Read(actName, 10, false);
            isReserve = _is.Read(isReserve, 11, false);
            postStatus = _is.Read(postStatus, 12, false);
            type = _is.Read(type, 13, false);
            jumpUrl = _is.Read(jumpUrl, 14, false);
            gameType = _is.Read(gameType, 15, false);
        }

        /// <summary>
        /// Dumps the fifteen fields by name in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(gameName, "gameName");
            _ds.Display(mainPicUrl, "mainPicUrl");
            _ds.Display(logoUrl, "logoUrl");
            _ds.Display(recommendText, "recommendText");
            _ds.Display(adrPackageName, "adrPackageName");
            _ds.Display(adrVersionName, "adrVersionName");
            _ds.Display(apkInfo, "apkInfo");
            _ds.Display(subscript, "subscript");
            _ds.Display(actName, "actName");
            _ds.Display(isReserve, "isReserve");
            _ds.Display(postStatus, "postStatus");
            _ds.Display(type, "type");
            _ds.Display(jumpUrl, "jumpUrl");
            _ds.Display(gameType, "gameType");
        }
    }
}
