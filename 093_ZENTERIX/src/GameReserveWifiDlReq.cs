/*
 * Carries a request that sets the wifi value of one game for one user, with an appId, across Jce
 * streams. The four fields use tags 0 to 3 in the same order for writing, reading and display.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameReserveWifiDlReq : JceStruct{
    
    /// <summary>
    /// Null on a new instance because it has no initializer.
    /// </summary>
    public ZENTERIX.UserId tId{get;set;}

    /// <summary>
    /// 游戏id
    /// </summary>
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 1：开启 2：关闭
    /// </summary>
    
    public global::System.Int32 wifi{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 0为Android游戏，1为IOS游戏
    /// </summary>
    
    public global::System.Int32 appId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// No field here is a string, so none of these calls passes the extra flag.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.tId,0);_os.Write(this.gameId,1);_os.Write(this.wifi,2);_os.Write(this.appId,3);}
    public override void ReadFrom(JceInputStream _is){tId=_is.Read(tId,0,false);gameId=_is.Read(gameId,1,false);wifi=_is.Read(wifi,2,false);appId=_is.Read(appId,3,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(tId,"tId");_ds.Display(gameId,"gameId");_ds.Display(wifi,"wifi");_ds.Display(appId,"appId");}}}
