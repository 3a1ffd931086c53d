/*
 * Defines three Jce messages: a request carrying a user id and a list of strings named pkgNames, a
 * response holding a status code, a message and a dictionary of GameSimulatorInfo records keyed by
 * string, and that record type itself. Each class writes its fields to a JceOutputStream under
 * fixed numeric tags and reads them back from a JceInputStream under the same tags. Each class
 * also renders its fields as text through JceDisplayer. Both ends of the exchange must agree on
 * every tag number and field type, so no tag here can be renumbered on one side alone.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GameSimulatorInfo
/// </summary>
public sealed class GameSimulatorInfo : JceStruct
{
    public GameSimulatorInfo()
    {
    }

    /// <summary>
    /// These field defaults are the fallback values ReadFrom keeps when a tag is absent from the
    /// stream: 0 for gameId and empty strings for the text fields.
    /// </summary>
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

    private string _components = "";

    public string components
    {
        get { return _components; }
        set { _components = value; }
    }

    private string _minSimulatorVersion = "";

    public string minSimulatorVersion
    {
        get { return _minSimulatorVersion; }
        set { _minSimulatorVersion = value; }
    }

    /// <summary>
    /// Tags 0 to 5 here must match the tags ReadFrom uses; if they differ, a value lands in the
    /// wrong property or the property falls back to its default.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.gameId, 0);
        _os.Write(this.gameName, 1, true);
        _os.Write(this.logo, 2, true);
        _os.Write(this.adrPackageName, 3, true);
        _os.Write(this.components, 4, true);
        _os.Write(this.minSimulatorVersion, 5, true);
    }

     /// <summary>
     /// Every field is read as optional (false), so a stream missing a tag leaves that property at
     /// the value it held before the call, which on a fresh instance is the field default.
     /// </summary>
     public override void ReadFrom(JceInputStream _is)
     {
        this.gameId = _is.Read(this.gameId, 0, false);
        this.gameName = _is.Read(this.gameName, 1, false);
        this.logo = _is.Read(this.logo, 2, false);
        this.adrPackageName = _is.Read(this.adrPackageName, 3, false);
        this.components = _is.Read(this.components, 4, false);
        this.minSimulatorVersion = _is.Read(this.minSimulatorVersion, 5, false);
     }

    /// <summary>
    /// Appends each field and its name to the StringBuilder at the given indent level, in tag
    /// order; it has no effect on serialization.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.gameId, "gameId");
        _ds.Display(this.gameName, "gameName");
        _ds.Display(this.logo, "logo");
        _ds.Display(this.adrPackageName, "adrPackageName");
        _ds.Display(this.components, "components");
        _ds.Display(this.minSimulatorVersion, "minSimulatorVersion");
    }
}

/// <summary>
/// struct GetGameSimulatorInfoReq
/// </summary>
public sealed class GetGameSimulatorInfoReq : JceStruct
{
    public GetGameSimulatorInfoReq()
    {
    }

    /// <summary>
    /// Both reference fields start as null, and nothing in this class fills them, so a caller must
    /// assign them before WriteTo if they are to carry data.
    /// </summary>
    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    private List<string> _pkgNames = null;

    public List<string> pkgNames
    {
        get { return _pkgNames; }
        set { _pkgNames = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        // The cast to object makes C# choose the general object overload of Write rather than a
        // more specific one.
        _os.Write((object) this.pkgNames, 1);
    }

     /// <summary>
     /// The current property values are passed in as the defaults Read returns for a missing tag,
     /// and the results are cast back because the object overload returns object.
     /// </summary>
     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.pkgNames = (List<string>) _is.Read(this.pkgNames, 1, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.pkgNames, "pkgNames");
    }
}

/// <summary>
/// struct GetGameSimulatorInfoRsp
/// </summary>
public sealed class GetGameSimulatorInfoRsp : JceStruct
{
    public GetGameSimulatorInfoRsp()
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

    /// <summary>
    /// Maps string keys to GameSimulatorInfo records; it stays null until a caller assigns it or
    /// ReadFrom finds tag 2.
    /// </summary>
    private Dictionary<string, GameSimulatorInfo> _list = null;

    public Dictionary<string, GameSimulatorInfo> list
    {
        get { return _list; }
        set { _list = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        // Casting to the non-generic IDictionary selects the dictionary overload of Write for tag
        // 2.
        _os.Write((System.Collections.IDictionary) this.list, 2);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        this.list = (Dictionary<string, GameSimulatorInfo>) _is.Read(this.list, 2, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.list, "list");
    }
}

}
