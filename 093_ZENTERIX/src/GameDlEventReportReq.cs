/*
 * Carries a report about one game for one user across Jce streams: identity, game and action,
 * install name, activity, channel, platform, extension request and type. WriteTo and ReadFrom walk
 * the fields in the same order with the same tags, and Display prints them in that order under
 * their property names. The tag numbers are the wire contract, so they must stay matched between
 * the two methods.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameDlEventReportReq : JceStruct{
    
    /// <summary>
    /// Has no initializer, so it is null on a new instance, as is extReq, unlike the string fields,
    /// which start empty.
    /// </summary>
    public ZENTERIX.UserId tId{get;set;}
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 action{get;set;}=default(global::System.Int32);
    
    public global::System.String installName{get;set;}="";

    /// <summary>
    /// 游戏活动id
    /// </summary>
    
    public global::System.Int32 activityId{get;set;}=default(global::System.Int32);
    
    public global::System.String chId{get;set;}="";

    /// <summary>
    /// 0为Android游戏，1为IOS游戏
    /// </summary>
    
    public global::System.Int32 appId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 扩展参数
    /// </summary>
    
    public ExtBaseReq extReq{get;set;}

    /// <summary>
    /// 0是下载安卓,1是下载iOS
    /// </summary>
    
    public global::System.Int32 type{get;set;}=default(global::System.Int32);

    /// <summary>
    /// No field here takes tags 4 to 7, so the numbering jumps from installName at 3 to activityId
    /// at 8. A new field needs a tag that none of these use, and string fields pass an extra true
    /// flag to Write.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.tId,0);_os.Write(this.gameId,1);_os.Write(this.action,2);_os.Write(this.installName,3,true);_os.Write(this.activityId,8);_os.Write(this.chId,9,true);_os.Write(this.appId,10);_os.Write(this.extReq,11);_os.Write(this.type,12);}
    /// <summary>
    /// The tags must mirror WriteTo one for one. Every field is read with the flag false, and its
    /// current value is passed in.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){tId=_is.Read(tId,0,false);gameId=_is.Read(gameId,1,false);action=_is.Read(action,2,false);installName=_is.Read(installName,3,false);activityId=_is.Read(activityId,8,false);chId=_is.Read(chId,9,false);appId=_is.Read(appId,10,false);extReq=_is.Read(extReq,11,false);type=_is.Read(type,12,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(tId,"tId");_ds.Display(gameId,"gameId");_ds.Display(action,"action");_ds.Display(installName,"installName");_ds.Display(activityId,"activityId");_ds.Display(chId,"chId");_ds.Display(appId,"appId");_ds.Display(extReq,"extReq");_ds.Display(type,"type");}}}
