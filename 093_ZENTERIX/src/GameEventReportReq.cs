/*
 * Carries one user's event for one game across Jce streams: user, game id, client type and event
 * type under tags 0 to 3, with no gaps. Display lists the same four fields in order, and ReadFrom
 * mirrors WriteTo tag for tag.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameEventReportReq : JceStruct{
    
    public ZENTERIX.UserId userId{get;set;}
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 clientType{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 eventType{get;set;}=default(global::System.Int32);

    /// <summary>
    /// userId has no initializer, so it is written as null unless a caller sets it.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.userId,0);_os.Write(this.gameId,1);_os.Write(this.clientType,2);_os.Write(this.eventType,3);}
    public override void ReadFrom(JceInputStream _is){userId=_is.Read(userId,0,false);gameId=_is.Read(gameId,1,false);clientType=_is.Read(clientType,2,false);eventType=_is.Read(eventType,3,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(userId,"userId");_ds.Display(gameId,"gameId");_ds.Display(clientType,"clientType");_ds.Display(eventType,"eventType");}}}
