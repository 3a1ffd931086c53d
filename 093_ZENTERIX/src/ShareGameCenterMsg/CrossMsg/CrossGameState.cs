/*
 * Defines cross-client messages for querying game states, fetching a game and adding a game, plus
 * an envelope that carries a protocol id, a byte payload and a request id. Enum fields are sent as
 * ints and cast back on read, so renumbering an enum member changes what peers receive. Nested
 * structs such as CrossGameStateInfo, MiniGameInfo and GameManageModel are written through their
 * own WriteTo, so their tag layouts are part of this format too.
 */
using System.Collections.Generic;
using System.Text;

namespace ShareGameCenterMsg.CrossMsg;

#region GetGamesState

/// <summary>
/// 获取游戏状态  入参
/// </summary>
public class CrossGamesStateReq : global::Wup.Jce.JceStruct
{
    /// <summary>
    /// Null until set; written at tag 0 as a list of package names.
    /// </summary>
    public List<string>? vPackageNames { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        // The current list is the fallback, so a missing tag 0 leaves it null on a new request.
        vPackageNames = (List<string>)(object)_is.Read<List<string>>(this.vPackageNames, 0, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write((object)this.vPackageNames, 0);
    }
}

/// <summary>
/// 获取游戏状态  回包
/// </summary>
public class CrossGamesStateRsp : global::Wup.Jce.JceStruct
{
    /// <summary>
    /// Each entry is a CrossGameStateInfo, so that struct's tags decide how the list decodes.
    /// </summary>
    public List<CrossGameStateInfo>? vGamesState { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        vGamesState = (List<CrossGameStateInfo>)(object)_is.Read<List<CrossGameStateInfo>>(this.vGamesState, 0, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write((object)this.vGamesState, 0);
    }
}
#endregion GetGamesState

#region GetGameState
/// <summary>
/// 返回游戏状态数据
/// </summary>
public class CrossGameStateInfo : global::Wup.Jce.JceStruct
{
    //包名
    public string sPackageName { get; set; }

    public GameState eGameState { get; set; }

    // 下载进度
    public float fDownloadProgress { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        sPackageName = _is.Read(sPackageName, 0, false);
        // The state is read as an int with the current state as fallback and then cast to the
        // enum, so a missing tag 1 keeps eGameState at value 0 on a new object.
        eGameState = (GameState)(object)_is.Read((int)eGameState, 1, false);
        // Progress is a float here, while GameStateInfo in the game-center interface carries it as
        // an int.
        fDownloadProgress = _is.Read(fDownloadProgress, 2, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write(this.sPackageName, 0, true);
        // The enum is cast to int so it travels as its numeric value.
        _os.Write((int)eGameState, 1);
        _os.Write(fDownloadProgress, 2);
    }
}
#endregion

#region GetGame
/// <summary>
/// 获取游戏请求入参
/// </summary>
public class CrossGetGameReq : global::Wup.Jce.JceStruct
{
    //包名
    public string sPackageName { get; set; }

    // 游戏操作命令
    public GetGameCommand eCommand { get; set; }
    // 小游戏广告相关参数
    public MiniGameInfo? MiniGameAdInfo { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        sPackageName = _is.Read(sPackageName, 0, false);
        // The command uses the same int round trip as eGameState, so a missing tag 1 keeps the
        // current command.
        eCommand = (GetGameCommand)(object)_is.Read((int)eCommand, 1, false);
        // The nested MiniGameInfo is decoded by its own ReadFrom, with the current value as
        // fallback.
        MiniGameAdInfo = (MiniGameInfo)_is.Read<MiniGameInfo>(MiniGameAdInfo, 2, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write(sPackageName, 0, true);
        _os.Write((int)eCommand, 1);
        // The nested struct goes out at tag 2 through the JceStruct overload.
        _os.Write((global::Wup.Jce.JceStruct)MiniGameAdInfo, 2);
    }
}

/// <summary>
/// 获取游戏请求回包
/// </summary>
public class CrossGetGameRsp : global::Wup.Jce.JceStruct
{
    //包名
    public string sPackageName { get; set; }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        sPackageName = _is.Read(sPackageName, 0, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write(sPackageName, 0, true);
    }
}
#endregion GetGame

#region InsertGame--加入到我的游戏
/// <summary>
/// 插入游戏请求
/// </summary>
public class CrossInsertGameReq : global::Wup.Jce.JceStruct
{
    /// <summary>
    /// The null! initializer starts the property as null even though its type is declared
    /// non-nullable.
    /// </summary>
    public GameManageModel tGameInfo { get; set; } = null!;

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        tGameInfo = (GameManageModel)_is.Read<GameManageModel>(tGameInfo, 0, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write((global::Wup.Jce.JceStruct)tGameInfo, 0);
    }

}
#endregion InsertGame

#region InsertGameRsp
/// <summary>
/// 插入游戏回包
/// </summary>
public class CrossInsertGameRsp : global::Wup.Jce.JceStruct
{
    public CrossGameStateInfo tGameState { get; set; } = null!;

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        tGameState = (CrossGameStateInfo)_is.Read<CrossGameStateInfo>(tGameState, 0, false);
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write((global::Wup.Jce.JceStruct)tGameState, 0);
    }

}
#endregion
#region JceMsg

/// <summary>
/// Envelope with the protocol id at tag 0, the payload bytes at tag 1 and the request id at tag 2.
/// </summary>
public class CrossGameMsgProtocol : global::Wup.Jce.JceStruct
{
    private int _iProtocolId;

    private int _iReqId;

    public int iProtocolId
    {
        get { return this._iProtocolId; }
        set { this._iProtocolId = value; }
    }

    public List<byte> vData { get; set; } = null!;

    public int iReqId
    {
        get { return this._iReqId; }
        set { this._iReqId = value; }
    }

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
    {
        _os.Write(this.iProtocolId, 0);

        // The payload list sits between the two ints, and this order must match ReadFrom.
        _os.Write(this.vData, 1);

        _os.Write(this.iReqId, 2);
    }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
    {
        this.iProtocolId = _is.Read(this.iProtocolId, 0, false);

        this.vData = (List<byte>)(object)_is.Read<List<byte>>(this.vData, 1, false);

        this.iReqId = _is.Read(this.iReqId, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);

        _ds.Display(this.iProtocolId, "iProtocolId");
        // The payload list is printed through the byte-typed generic Display.
        _ds.Display<byte>(this.vData, "vData");
        _ds.Display(this.iReqId, "iReqId");
    }
}

#endregion JceMsg
