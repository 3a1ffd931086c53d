/*
 * Response describing a single game in detail: status code and message, then the game's id, name,
 * intro, update time, publisher, package and version names, logo, an apkInfo string, lists of tags
 * and screenshots, a main picture, a screenshot type, a download URL, a list of PcGameActConfInfo
 * entries and three int status values. The tag numbers are not contiguous: 4, 6 and 9 through 12
 * are never written or read. WriteTo, ReadFrom and Display walk the fields in the same order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameDetailRsp
/// </summary>
public sealed class GetPcGameDetailRsp : JceStruct
{
    public GetPcGameDetailRsp()
    {
    }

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

    private long _gameId = 0L;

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

    private string _gameIntro = "";

    public string gameIntro
    {
        get { return _gameIntro; }
        set { _gameIntro = value; }
    }

    /// <summary>
    /// Kept as a raw long; this class gives it no unit and only passes the number through.
    /// </summary>
    private long _updateTime = 0L;

    public long updateTime
    {
        get { return _updateTime; }
        set { _updateTime = value; }
    }

    private string _gamePublisher = "";

    public string gamePublisher
    {
        get { return _gamePublisher; }
        set { _gamePublisher = value; }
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

    private string _logo = "";

    public string logo
    {
        get { return _logo; }
        set { _logo = value; }
    }

    private string _apkInfo = "";

    public string apkInfo
    {
        get { return _apkInfo; }
        set { _apkInfo = value; }
    }

    /// <summary>
    /// The three list fields start as null, while the string fields start as empty strings, so code
    /// reading a decoded response should expect null for any list whose tag was absent.
    /// </summary>
    private List<string> _tags = null;

    public List<string> tags
    {
        get { return _tags; }
        set { _tags = value; }
    }

    private string _mainPic = "";

    public string mainPic
    {
        get { return _mainPic; }
        set { _mainPic = value; }
    }

    private List<string> _screenshots = null;

    public List<string> screenshots
    {
        get { return _screenshots; }
        set { _screenshots = value; }
    }

    /// <summary>
    /// An int sent under tag 20; this class gives its values no meaning.
    /// </summary>
    private int _screenshotType = 0;

    public int screenshotType
    {
        get { return _screenshotType; }
        set { _screenshotType = value; }
    }

    private string _adrDownloadUrl = "";

    public string adrDownloadUrl
    {
        get { return _adrDownloadUrl; }
        set { _adrDownloadUrl = value; }
    }

    private List<PcGameActConfInfo> _actInfos = null;

    public List<PcGameActConfInfo> actInfos
    {
        get { return _actInfos; }
        set { _actInfos = value; }
    }

    /// <summary>
    /// isReserve, postStatus and gameType are plain ints rather than booleans or enums, so any
    /// value the other end sends is kept unchanged.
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

    private int _gameType = 0;

    public int gameType
    {
        get { return _gameType; }
        set { _gameType = value; }
    }

    /// <summary>
    /// Tags jump from 3 to 5, from 5 to 7 and from 8 to 13; a new field needs a number both ends
    /// agree on, and changing an existing number on one side only moves that value into another
    /// property or drops it.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        _os.Write(this.gameId, 2);
        _os.Write(this.gameName, 3, true);
        _os.Write(this.gameIntro, 5, true);
        _os.Write(this.updateTime, 7);
        _os.Write(this.gamePublisher, 8, true);
        _os.Write(this.adrPackageName, 13, true);
        _os.Write(this.adrVersionName, 14, true);
        _os.Write(this.logo, 15, true);
        _os.Write(this.apkInfo, 16, true);
        // The lists are cast to object so the general Write overload handles tags 17, 19 and 22.
        _os.Write((object) this.tags, 17);
        _os.Write(this.mainPic, 18, true);
        _os.Write((object) this.screenshots, 19);
        _os.Write(this.screenshotType, 20);
        _os.Write(this.adrDownloadUrl, 21, true);
        _os.Write((object) this.actInfos, 22);
        _os.Write(this.isReserve, 23);
        _os.Write(this.postStatus, 24);
        _os.Write(this.gameType, 25);
    }

     /// <summary>
     /// Reads use the same tag numbers as WriteTo, each optional; if tag 20 is missing, for
     /// example, screenshotType keeps its prior value, which is 0 on a fresh instance.
     /// </summary>
     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        this.gameId = _is.Read(this.gameId, 2, false);
        this.gameName = _is.Read(this.gameName, 3, false);
        this.gameIntro = _is.Read(this.gameIntro, 5, false);
        this.updateTime = _is.Read(this.updateTime, 7, false);
        this.gamePublisher = _is.Read(this.gamePublisher, 8, false);
        this.adrPackageName = _is.Read(this.adrPackageName, 13, false);
        this.adrVersionName = _is.Read(this.adrVersionName, 14, false);
        this.logo = _is.Read(this.logo, 15, false);
        this.apkInfo = _is.Read(this.apkInfo, 16, false);
        this.tags = (List<string>) _is.Read(this.tags, 17, false);
        this.mainPic = _is.Read(this.mainPic, 18, false);
        this.screenshots = (List<string>) _is.Read(this.screenshots, 19, false);
        this.screenshotType = _is.Read(this.screenshotType, 20, false);
        this.adrDownloadUrl = _is.Read(this.adrDownloadUrl, 21, false);
        this.actInfos = (List<PcGameActConfInfo>) _is.Read(this.actInfos, 22, false);
        this.isReserve = _is.Read(this.isReserve, 23, false);
        this.postStatus = _is.Read(this.postStatus, 24, false);
        this.gameType = _is.Read(this.gameType, 25, false);
     }

    /// <summary>
    /// Prints the fields by name, without tag numbers, in the same order as WriteTo.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.gameId, "gameId");
        _ds.Display(this.gameName, "gameName");
        _ds.Display(this.gameIntro, "gameIntro");
        _ds.Display(this.updateTime, "updateTime");
        _ds.Display(this.gamePublisher, "gamePublisher");
        _ds.Display(this.adrPackageName, "adrPackageName");
        _ds.Display(this.adrVersionName, "adrVersionName");
        _ds.Display(this.logo, "logo");
        _ds.Display(this.apkInfo, "apkInfo");
        _ds.Display(this.tags, "tags");
        _ds.Display(this.mainPic, "mainPic");
        _ds.Display(this.screenshots, "screenshots");
        _ds.Display(this.screenshotType, "screenshotType");
        _ds.Display(this.adrDownloadUrl, "adrDownloadUrl");
        _ds.Display(this.actInfos, "actInfos");
        _ds.Display(this.isReserve, "isReserve");
        _ds.Display(this.postStatus, "postStatus");
        _ds.Display(this.gameType, "gameType");
    }
}

}
