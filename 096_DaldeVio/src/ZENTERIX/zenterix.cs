/*
 * Declares paired request and response message bodies, each a JceStruct that turns its fields into
 * a tagged binary stream and back. In every struct, WriteTo emits each field under a fixed numeric
 * tag, ReadFrom reads the same tags back, and Display prints the fields with their labels through
 * JceDisplayer at a given indent level. Every read is marked optional and is given the property's
 * current value as the fallback, so a tag missing from the input leaves that property as it was
 * before the call. Initial values matter here: strings start empty, some page sizes start at 15,
 * and lists and nested structs start null. The tag numbers, not the order of declaration, are what
 * the other end of the exchange must agree on.
 */
using System.Collections.Generic;

namespace ZENTERIX;

/// <summary>
/// Request pairing a nested UserId at tag 0 with a long id at tag 1.
/// </summary>
public sealed class GetPresenterLiveScheduleInfoReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    private long _lPresenterId;
    public long lPresenterId
    {
        get { return _lPresenterId; }
        set { _lPresenterId = value; }
    }
    /// <summary>
    /// The cast to JceStruct selects the struct overload of Write for tId, which would otherwise
    /// bind by its declared type UserId.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
        _os.Write(lPresenterId, 1);
    }
    /// <summary>
    /// Uses the same tags as WriteTo, so a round trip restores both fields. Because each read falls
    /// back to the current value, reusing an instance whose input lacks tag 1 keeps the earlier
    /// lPresenterId.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
        lPresenterId = _is.Read(lPresenterId, 1, false);
    }
    /// <summary>
    /// Appends each field under its label to the builder, indented by _level, in the same order as
    /// the tags.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(lPresenterId, "lPresenterId");
    }
}

/// <summary>
/// Response made of three strings at tags 0 to 2 and a long at tag 3.
/// </summary>
public sealed class GetPresenterLiveScheduleInfoRsp : Wup.Jce.JceStruct
{
    /// <summary>
    /// Each string starts as empty text, so a new response has a non-null value to write and to
    /// pass to ReadFrom as the fallback.
    /// </summary>
    private string _sMessage = "";

    public string sMessage
    {
        get { return _sMessage; }
        set { _sMessage = value; }
    }
    private string _sSchedule = "";

    public string sSchedule
    {
        get { return _sSchedule; }
        set { _sSchedule = value; }
    }
    private string _sDescription = "";

    public string sDescription
    {
        get { return _sDescription; }
        set { _sDescription = value; }
    }
    private long _lModifyTime;
    public long lModifyTime
    {
        get { return _lModifyTime; }
        set { _lModifyTime = value; }
    }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        // The three string writes take an extra true argument that the long at tag 3 does not. A
        // new string field should be written in the same form.
        _os.Write(sMessage, 0, true);
        _os.Write(sSchedule, 1, true);
        _os.Write(sDescription, 2, true);
        _os.Write(lModifyTime, 3);
    }
    /// <summary>
    /// Reads the same four tags. A string tag that is absent keeps the current text, which on a new
    /// instance is the empty string.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        sMessage = _is.Read(sMessage, 0, false);
        sSchedule = _is.Read(sSchedule, 1, false);
        sDescription = _is.Read(sDescription, 2, false);
        lModifyTime = _is.Read(lModifyTime, 3, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(sMessage, "sMessage");
        _ds.Display(sSchedule, "sSchedule");
        _ds.Display(sDescription, "sDescription");
        _ds.Display(lModifyTime, "lModifyTime");
    }
}

/// <summary>
/// Page request made of five ints and one string, written in declaration order at tags 0 to 5.
/// </summary>
public sealed class GetPresenterPageInfoReq : Wup.Jce.JceStruct
{
    private int _iPageNum;
    public int iPageNum
    {
        get { return _iPageNum; }
        set { _iPageNum = value; }
    }
    private int _iLiveState;
    public int iLiveState
    {
        get { return _iLiveState; }
        set { _iLiveState = value; }
    }
    /// <summary>
    /// Empty by default, so a request built without a cache id still writes text at tag 2.
    /// </summary>
    private string _sCacheId = "";

    public string sCacheId
    {
        get { return _sCacheId; }
        set { _sCacheId = value; }
    }
    private int _iTerminalType;
    public int iTerminalType
    {
        get { return _iTerminalType; }
        set { _iTerminalType = value; }
    }
    private int _iPageSize;
    public int iPageSize
    {
        get { return _iPageSize; }
        set { _iPageSize = value; }
    }
    private int _iKeywordType;
    public int iKeywordType
    {
        get { return _iKeywordType; }
        set { _iKeywordType = value; }
    }
    /// <summary>
    /// Tags run 0 to 5 in declaration order. ReadFrom below must use the same numbers for each
    /// field, or values would be restored into the wrong properties.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write(iPageNum, 0);
        _os.Write(iLiveState, 1);
        _os.Write(sCacheId, 2, true);
        _os.Write(iTerminalType, 3);
        _os.Write(iPageSize, 4);
        _os.Write(iKeywordType, 5);
    }
    /// <summary>
    /// Every read is optional. An int whose tag is absent keeps its current value, which is 0 on a
    /// new instance.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        iPageNum = _is.Read(iPageNum, 0, false);
        iLiveState = _is.Read(iLiveState, 1, false);
        sCacheId = _is.Read(sCacheId, 2, false);
        iTerminalType = _is.Read(iTerminalType, 3, false);
        iPageSize = _is.Read(iPageSize, 4, false);
        iKeywordType = _is.Read(iKeywordType, 5, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(iPageNum, "iPageNum");
        _ds.Display(iLiveState, "iLiveState");
        _ds.Display(sCacheId, "sCacheId");
        _ds.Display(iTerminalType, "iTerminalType");
        _ds.Display(iPageSize, "iPageSize");
        _ds.Display(iKeywordType, "iKeywordType");
    }
}

/// <summary>
/// Response carrying a list of SSPresenterInfo at tag 0, followed by a cache id, a total count and
/// a trace id.
/// </summary>
public sealed class GetPresenterPageInfoRsp : Wup.Jce.JceStruct
{
    /// <summary>
    /// The list auto-property has no initializer, so it is null on a new instance until it is set
    /// or read.
    /// </summary>
    public List<SSPresenterInfo> vPresenterInfo { get; set; }
    private string _sCacheId = "";

    public string sCacheId
    {
        get { return _sCacheId; }
        set { _sCacheId = value; }
    }
    private int _iTotalNum;
    public int iTotalNum
    {
        get { return _iTotalNum; }
        set { _iTotalNum = value; }
    }
    private string _sTraceId = "";

    public string sTraceId
    {
        get { return _sTraceId; }
        set { _sTraceId = value; }
    }
    public override void WriteTo(Wup.Jce.JceOutputStream _os) 
    {
        // Casting the list to object selects the general object overload of Write instead of a
        // typed one. The nested struct casts elsewhere do the same job for JceStruct.
        _os.Write((object)vPresenterInfo, 0);
        _os.Write(sCacheId, 1, true);
        _os.Write(iTotalNum, 2);
        _os.Write(sTraceId, 3, true);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        // Read is given the existing list as its fallback and the list type as its type argument.
        // On a fresh instance that fallback is null.
        vPresenterInfo = _is.Read<List<SSPresenterInfo>>(vPresenterInfo, 0, false);
        sCacheId = _is.Read(sCacheId, 1, false);
        iTotalNum = _is.Read(iTotalNum, 2, false);
        sTraceId = _is.Read(sTraceId, 3, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(vPresenterInfo, "vPresenterInfo");
        _ds.Display(sCacheId, "sCacheId");
        _ds.Display(iTotalNum, "iTotalNum");
        _ds.Display(sTraceId, "sTraceId");
    }
}

/// <summary>
/// Search request carrying a keyword, three size and first-page pairs, a terminal type, a nested
/// UserId at tag 6 and three more ints. All twelve fields take tags 0 to 11.
/// </summary>
public sealed class GetResultByKeyWordReq : Wup.Jce.JceStruct
{
    private string _sKeyWord = "";

    public string sKeyWord
    {
        get { return _sKeyWord; }
        set { _sKeyWord = value; }
    }
    /// <summary>
    /// Starts at 15. ReadFrom keeps the current value when tag 1 is absent. So a decoded request
    /// without tag 1 still reports 15, while one carrying 30 at tag 1 reports 30.
    /// </summary>
    private int _iPresentPageSize = 15;

    public int iPresentPageSize
    {
        get { return _iPresentPageSize; }
        set { _iPresentPageSize = value; }
    }
    private int _iPresentFirstPageNum;
    public int iPresentFirstPageNum
    {
        get { return _iPresentFirstPageNum; }
        set { _iPresentFirstPageNum = value; }
    }
    /// <summary>
    /// Same default of 15 as the first page size, applied to the size at tag 3.
    /// </summary>
    private int _iLivePageSize = 15;

    public int iLivePageSize
    {
        get { return _iLivePageSize; }
        set { _iLivePageSize = value; }
    }
    private int _iLiveFirstPageNum;
    public int iLiveFirstPageNum
    {
        get { return _iLiveFirstPageNum; }
        set { _iLiveFirstPageNum = value; }
    }
    private int _iTerminalType;
    public int iTerminalType
    {
        get { return _iTerminalType; }
        set { _iTerminalType = value; }
    }
    /// <summary>
    /// Auto-property with no initializer, so it is null until set. It is written at tag 6 between
    /// the int fields.
    /// </summary>
    public UserId tId { get; set; }
    private int _iForLoLBox;
    public int iForLoLBox
    {
        get { return _iForLoLBox; }
        set { _iForLoLBox = value; }
    }
    /// <summary>
    /// Third page size, also starting at 15, carried at tag 8.
    /// </summary>
    private int _iArtPageSize = 15;

    public int iArtPageSize
    {
        get { return _iArtPageSize; }
        set { _iArtPageSize = value; }
    }
    private int _iArtFirstPageNum;
    public int iArtFirstPageNum
    {
        get { return _iArtFirstPageNum; }
        set { _iArtFirstPageNum = value; }
    }
    private int _iLiveState;
    public int iLiveState
    {
        get { return _iLiveState; }
        set { _iLiveState = value; }
    }
    private int _iKeywordType;
    public int iKeywordType
    {
        get { return _iKeywordType; }
        set { _iKeywordType = value; }
    }
    
    /// <summary>
    /// Writes twelve fields at tags 0 to 11 in declaration order. Only tId at tag 6 goes through
    /// the struct overload; the keyword at tag 0 is the only string and takes the extra true
    /// argument.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write(sKeyWord, 0, true);
        _os.Write(iPresentPageSize, 1);
        _os.Write(iPresentFirstPageNum, 2);
        _os.Write(iLivePageSize, 3);
        _os.Write(iLiveFirstPageNum, 4);
        _os.Write(iTerminalType, 5);
        _os.Write((Wup.Jce.JceStruct)tId, 6);
        _os.Write(iForLoLBox, 7);
        _os.Write(iArtPageSize, 8);
        _os.Write(iArtFirstPageNum, 9);
        _os.Write(iLiveState, 10);
        _os.Write(iKeywordType, 11);
    }
    /// <summary>
    /// Mirrors WriteTo tag for tag. Each size field falls back to its current value, so the 15
    /// defaults survive input that omits tags 1, 3 or 8.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        sKeyWord = _is.Read(sKeyWord, 0, false);
        iPresentPageSize = _is.Read(iPresentPageSize, 1, false);
        iPresentFirstPageNum = _is.Read(iPresentFirstPageNum, 2, false);
        iLivePageSize = _is.Read(iLivePageSize, 3, false);
        iLiveFirstPageNum = _is.Read(iLiveFirstPageNum, 4, false);
        iTerminalType = _is.Read(iTerminalType, 5, false);
        tId = _is.Read<UserId>(tId, 6, false);
        iForLoLBox = _is.Read(iForLoLBox, 7, false);
        iArtPageSize = _is.Read(iArtPageSize, 8, false);
        iArtFirstPageNum = _is.Read(iArtFirstPageNum, 9, false);
        iLiveState = _is.Read(iLiveState, 10, false);
        iKeywordType = _is.Read(iKeywordType, 11, false);
    }
    /// <summary>
    /// Prints all twelve fields in tag order, with tId nested under its label.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(sKeyWord, "sKeyWord");
        _ds.Display(iPresentPageSize, "iPresentPageSize");
        _ds.Display(iPresentFirstPageNum, "iPresentFirstPageNum");
        _ds.Display(iLivePageSize, "iLivePageSize");
        _ds.Display(iLiveFirstPageNum, "iLiveFirstPageNum");
        _ds.Display(iTerminalType, "iTerminalType");
        _ds.Display(tId, "tId");
        _ds.Display(iForLoLBox, "iForLoLBox");
        _ds.Display(iArtPageSize, "iArtPageSize");
        _ds.Display(iArtFirstPageNum, "iArtFirstPageNum");
        _ds.Display(iLiveState, "iLiveState");
        _ds.Display(iKeywordType, "iKeywordType");
    }
}

/// <summary>
/// Search response combining a success flag, many typed result lists and their counts, cache and
/// trace ids, and a reason code. Its fields take tags 0 to 13 and 18 to 25.
/// </summary>
public sealed class GetResultByKeyWordRsp : Wup.Jce.JceStruct
{
    private bool _bGetSearchResult;
    public bool bGetSearchResult
    {
        get { return _bGetSearchResult; }
        set { _bGetSearchResult = value; }
    }
    /// <summary>
    /// None of the list properties has an initializer. Each stays null on a new instance until
    /// assigned or read, and ReadFrom passes that current value back as the fallback.
    /// </summary>
    public List<SSGameInfo> vGameInfo { get; set; }
    public List<SSPresenterInfo> vPresenterInfo { get; set; }
    public List<LiveChannelInfo> vSubChannelInfo { get; set; }
    public List<LiveChannelInfo> vRecommendInfo { get; set; }
    public List<string> vPresenterMatchWord { get; set; }
    public List<string> vSubChannelMatchWord { get; set; }
    private int _iPresentTotalNum;
    public int iPresentTotalNum
    {
        get { return _iPresentTotalNum; }
        set { _iPresentTotalNum = value; }
    }
    private int _iLiveTotalNum;
    public int iLiveTotalNum
    {
        get { return _iLiveTotalNum; }
        set { _iLiveTotalNum = value; }
    }
    /// <summary>
    /// The two strings in this struct, at tags 9 and 13, start empty. Every other field is an int,
    /// a bool or a list.
    /// </summary>
    private string _sCacheId = "";

    public string sCacheId
    {
        get { return _sCacheId; }
        set { _sCacheId = value; }
    }
    public List<SSPresenterInfo> vPresenterRecommend { get; set; }
    public List<SSArticleInfo> vSSArticleInfo { get; set; }
    private int _iArticleTotalNum;
    public int iArticleTotalNum
    {
        get { return _iArticleTotalNum; }
        set { _iArticleTotalNum = value; }
    }
    private string _sTraceId = "";

    public string sTraceId
    {
        get { return _sTraceId; }
        set { _sTraceId = value; }
    }
    private int _iMatchTotalNum;
    public int iMatchTotalNum
    {
        get { return _iMatchTotalNum; }
        set { _iMatchTotalNum = value; }
    }
    /// <summary>
    /// vMatch and iMatchTotalNum are the first members stored above tag 13.
    /// </summary>
    public List<SSMatchInfo> vMatch { get; set; }
    private int _iVideoAlbumNum;
    public int iVideoAlbumNum
    {
        get { return _iVideoAlbumNum; }
        set { _iVideoAlbumNum = value; }
    }
    public List<SSVideoAlbumInfo> vVideoAlbum { get; set; }
    public List<SSGameHeroInfo> vGameHeroInfo { get; set; }
    private int _iReason;
    public int iReason
    {
        get { return _iReason; }
        set { _iReason = value; }
    }
    public List<SSGuildInfo> vGuildInfo { get; set; }
    public List<SSimulatorGame> vSimulatorGame { get; set; }
    
    /// <summary>
    /// Writes the bool at tag 0, then the lists and counts, using object casts so that each list
    /// reaches the object overload.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write(bGetSearchResult, 0);
        _os.Write((object)vGameInfo, 1);
        _os.Write((object)vPresenterInfo, 2);
        _os.Write((object)vSubChannelInfo, 3);
        _os.Write((object)vRecommendInfo, 4);
        _os.Write((object)vPresenterMatchWord, 5);
        _os.Write((object)vSubChannelMatchWord, 6);
        _os.Write(iPresentTotalNum, 7);
        _os.Write(iLiveTotalNum, 8);
        _os.Write(sCacheId, 9, true);
        _os.Write((object)vPresenterRecommend, 10);
        _os.Write((object)vSSArticleInfo, 11);
        _os.Write(iArticleTotalNum, 12);
        _os.Write(sTraceId, 13, true);
        // The tags jump from 13 to 18. Numbers 14 to 17 are neither written nor read by this
        // struct. Closing the gap by renumbering would shift every later field onto a tag the
        // other side reads as something else.
        _os.Write(iMatchTotalNum, 18);
        _os.Write((object)vMatch, 19);
        _os.Write(iVideoAlbumNum, 20);
        _os.Write((object)vVideoAlbum, 21);
        _os.Write((object)vGameHeroInfo, 22);
        _os.Write(iReason, 23);
        _os.Write((object)vGuildInfo, 24);
        _os.Write((object)vSimulatorGame, 25);
    }
    /// <summary>
    /// Mirrors WriteTo exactly, including the jump from 13 to 18. Each list is read with its own
    /// element type, so two lists of the same type, such as the LiveChannelInfo lists at tags 3 and
    /// 4, still land in separate properties.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        bGetSearchResult = _is.Read(bGetSearchResult, 0, false);
        vGameInfo = _is.Read<List<SSGameInfo>>(vGameInfo, 1, false);
        vPresenterInfo = _is.Read<List<SSPresenterInfo>>(vPresenterInfo, 2, false);
        vSubChannelInfo = _is.Read<List<LiveChannelInfo>>(vSubChannelInfo, 3, false);
        vRecommendInfo = _is.Read<List<LiveChannelInfo>>(vRecommendInfo, 4, false);
        vPresenterMatchWord = _is.Read<List<string>>(vPresenterMatchWord, 5, false);
        vSubChannelMatchWord = _is.Read<List<string>>(vSubChannelMatchWord, 6, false);
        iPresentTotalNum = _is.Read(iPresentTotalNum, 7, false);
        iLiveTotalNum = _is.Read(iLiveTotalNum, 8, false);
        sCacheId = _is.Read(sCacheId, 9, false);
        vPresenterRecommend = _is.Read<List<SSPresenterInfo>>(vPresenterRecommend, 10, false);
        vSSArticleInfo = _is.Read<List<SSArticleInfo>>(vSSArticleInfo, 11, false);
        iArticleTotalNum = _is.Read(iArticleTotalNum, 12, false);
        sTraceId = _is.Read(sTraceId, 13, false);
        iMatchTotalNum = _is.Read(iMatchTotalNum, 18, false);
        vMatch = _is.Read<List<SSMatchInfo>>(vMatch, 19, false);
        iVideoAlbumNum = _is.Read(iVideoAlbumNum, 20, false);
        vVideoAlbum = _is.Read<List<SSVideoAlbumInfo>>(vVideoAlbum, 21, false);
        vGameHeroInfo = _is.Read<List<SSGameHeroInfo>>(vGameHeroInfo, 22, false);
        iReason = _is.Read(iReason, 23, false);
        vGuildInfo = _is.Read<List<SSGuildInfo>>(vGuildInfo, 24, false);
        vSimulatorGame = _is.Read<List<SSimulatorGame>>(vSimulatorGame, 25, false);
    }
    /// <summary>
    /// Prints all twenty-two fields in tag order. Null lists are passed to the displayer as they
    /// are.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(bGetSearchResult, "bGetSearchResult");
        _ds.Display(vGameInfo, "vGameInfo");
        _ds.Display(vPresenterInfo, "vPresenterInfo");
        _ds.Display(vSubChannelInfo, "vSubChannelInfo");
        _ds.Display(vRecommendInfo, "vRecommendInfo");
        _ds.Display(vPresenterMatchWord, "vPresenterMatchWord");
        _ds.Display(vSubChannelMatchWord, "vSubChannelMatchWord");
        _ds.Display(iPresentTotalNum, "iPresentTotalNum");
        _ds.Display(iLiveTotalNum, "iLiveTotalNum");
        _ds.Display(sCacheId, "sCacheId");
        _ds.Display(vPresenterRecommend, "vPresenterRecommend");
        _ds.Display(vSSArticleInfo, "vSSArticleInfo");
        _ds.Display(iArticleTotalNum, "iArticleTotalNum");
        _ds.Display(sTraceId, "sTraceId");
        _ds.Display(iMatchTotalNum, "iMatchTotalNum");
        _ds.Display(vMatch, "vMatch");
        _ds.Display(iVideoAlbumNum, "iVideoAlbumNum");
        _ds.Display(vVideoAlbum, "vVideoAlbum");
        _ds.Display(vGameHeroInfo, "vGameHeroInfo");
        _ds.Display(iReason, "iReason");
        _ds.Display(vGuildInfo, "vGuildInfo");
        _ds.Display(vSimulatorGame, "vSimulatorGame");
    }
}

/// <summary>
/// Card package request: a nested UserId at tag 0 and two int auto-properties at tags 1 and 2, both
/// 0 until set.
/// </summary>
public sealed class GetUserCardPackageReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    public int eTempleteType { get; set; }
    public int eSource { get; set; }
    /// <summary>
    /// The two ints are written after tId in tag order. The UserId cast selects the struct
    /// overload, as in the other requests.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
        _os.Write(eTempleteType, 1);
        _os.Write(eSource, 2);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
        eTempleteType = _is.Read(eTempleteType, 1, false);
        eSource = _is.Read(eSource, 2, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(eTempleteType, "eTempleteType");
        _ds.Display(eSource, "eSource");
    }
}

/// <summary>
/// Response holding a single list of CardItemCountInfo at tag 0, null until set or read.
/// </summary>
public sealed class GetUserCardPackageResp : Wup.Jce.JceStruct
{
    public List<CardItemCountInfo> vUserCardItemCountLists { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((object)vUserCardItemCountLists, 0);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        vUserCardItemCountLists = _is.Read<List<CardItemCountInfo>>(vUserCardItemCountLists, 0, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(vUserCardItemCountLists, "vUserCardItemCountLists");
    }
}

/// <summary>
/// Request sending a UserId at tag 0 and a list of int type codes at tag 1.
/// </summary>
public sealed class GetUserLevelPrivilegePageReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    public List<int> vType { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
        // The list of ints goes through the object overload, like the lists of structs elsewhere
        // in this document.
        _os.Write((object)vType, 1);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
        vType = _is.Read<List<int>>(vType, 1, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(vType, "vType");
    }
}

/// <summary>
/// Response with nested structs at tags 0 and 2 and a list of UserPrivilegeItem between them at tag
/// 1.
/// </summary>
public sealed class GetUserLevelPrivilegePageRsp : Wup.Jce.JceStruct
{
    public PrivilegeUserBaseInfo tUserInfo { get; set; }
    public List<UserPrivilegeItem> vItem { get; set; }
    public UserLevelExpPrivilege tExpPriv { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        // Both nested members are cast to JceStruct so that they use the struct overload. The list
        // in the middle is cast to object instead.
        _os.Write((Wup.Jce.JceStruct)tUserInfo, 0);
        _os.Write((object)vItem, 1);
        _os.Write((Wup.Jce.JceStruct)tExpPriv, 2);
    }
    /// <summary>
    /// Each nested read is given its current value as the fallback. That value is null on a new
    /// instance, because none of the three properties has an initializer.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tUserInfo = _is.Read<PrivilegeUserBaseInfo>(tUserInfo, 0, false);
        vItem = _is.Read<List<UserPrivilegeItem>>(vItem, 1, false);
        tExpPriv = _is.Read<UserLevelExpPrivilege>(tExpPriv, 2, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tUserInfo, "tUserInfo");
        _ds.Display(vItem, "vItem");
        _ds.Display(tExpPriv, "tExpPriv");
    }
}

/// <summary>
/// Request whose only content is a UserId at tag 0.
/// </summary>
public sealed class GetUserPointCountReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
    }
}

/// <summary>
/// Point count response made of an int return code at tag 0 and three longs at tags 1 to 3.
/// </summary>
public sealed class GetUserPointCountRsp : Wup.Jce.JceStruct
{
    private int _iRetCode;
    public int iRetCode
    {
        get { return _iRetCode; }
        set { _iRetCode = value; }
    }
    private long _lPointCount;
    public long lPointCount
    {
        get { return _lPointCount; }
        set { _lPointCount = value; }
    }
    private long _lRecentExpireCount;
    public long lRecentExpireCount
    {
        get { return _lRecentExpireCount; }
        set { _lRecentExpireCount = value; }
    }
    private long _lRecentExpireTime;
    public long lRecentExpireTime
    {
        get { return _lRecentExpireTime; }
        set { _lRecentExpireTime = value; }
    }
    
    /// <summary>
    /// All four fields are plain numbers with no cast. They are written in declaration order,
    /// matching tags 0 to 3.
    /// </summary>
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write(iRetCode, 0);
        _os.Write(lPointCount, 1);
        _os.Write(lRecentExpireCount, 2);
        _os.Write(lRecentExpireTime, 3);
    }
    /// <summary>
    /// A tag missing from the input keeps the current value. On a new instance that value is 0 for
    /// each of the four fields.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        iRetCode = _is.Read(iRetCode, 0, false);
        lPointCount = _is.Read(lPointCount, 1, false);
        lRecentExpireCount = _is.Read(lRecentExpireCount, 2, false);
        lRecentExpireTime = _is.Read(lRecentExpireTime, 3, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(iRetCode, "iRetCode");
        _ds.Display(lPointCount, "lPointCount");
        _ds.Display(lRecentExpireCount, "lRecentExpireCount");
        _ds.Display(lRecentExpireTime, "lRecentExpireTime");
    }
}

/// <summary>
/// Request pairing a UserId at tag 0 with a list of int room ids at tag 1.
/// </summary>
public sealed class GetUserProfileByRoomIdReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    public List<int> vRoomId { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
        _os.Write((object)vRoomId, 1);
    }
    /// <summary>
    /// Reads the UserId and the id list with the same tags WriteTo uses, each falling back to the
    /// current property value.
    /// </summary>
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
        vRoomId = _is.Read<List<int>>(vRoomId, 1, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(vRoomId, "vRoomId");
    }
}

/// <summary>
/// Response carrying a list of UserProfile at tag 0. Its property name matches the presenter list
/// in the search response but its element type differs.
/// </summary>
public sealed class GetUserProfileByRoomIdRsp : Wup.Jce.JceStruct
{
    public List<UserProfile> vPresenterInfo { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((object)vPresenterInfo, 0);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        vPresenterInfo = _is.Read<List<UserProfile>>(vPresenterInfo, 0, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(vPresenterInfo, "vPresenterInfo");
    }
}

/// <summary>
/// Request sending a UserId at tag 0 and a long user id at tag 1.
/// </summary>
public sealed class GetUserProfileReq : Wup.Jce.JceStruct
{
    public UserId tId { get; set; }
    private long _lUid;
    public long lUid
    {
        get { return _lUid; }
        set { _lUid = value; }
    }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tId, 0);
        _os.Write(lUid, 1);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        tId = _is.Read<UserId>(tId, 0, false);
        lUid = _is.Read(lUid, 1, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tId, "tId");
        _ds.Display(lUid, "lUid");
    }
}

/// <summary>
/// Response wrapping one nested UserProfile at tag 0.
/// </summary>
public sealed class GetUserProfileRsp : Wup.Jce.JceStruct
{
    public UserProfile tUserProfile { get; set; }
    public override void WriteTo(Wup.Jce.JceOutputStream _os)
    {
        _os.Write((Wup.Jce.JceStruct)tUserProfile, 0);
    }
    public override void ReadFrom(Wup.Jce.JceInputStream _is)
    {
        // On a new instance tUserProfile is null, and that null is the fallback Read receives for
        // tag 0.
        tUserProfile = _is.Read<UserProfile>(tUserProfile, 0, false);
    }
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
        _ds.Display(tUserProfile, "tUserProfile");
    }
}
