/*
 * Describes one reservable game across Jce streams: identity, name and icon, status flags,
 * platform and base id, source ids and area. It then carries the Android package, download,
 * version, brief, window text, checksum and size fields, followed by channel, anchor and a JSON
 * string. WriteTo and ReadFrom share one tag table that skips 18 and 23, and Display prints every
 * field in declaration order. Any field added here needs a tag not already listed in WriteTo, and
 * the same tag in ReadFrom.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameReserveSimpleInfo : JceStruct{
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);
    
    public global::System.String gameName{get;set;}="";
    
    public global::System.String gameIcon{get;set;}="";
    
    public global::System.Int32 postStatus{get;set;}=default(global::System.Int32);

    /// <summary>
    /// isReserveWifi @see GameReleaseConst.h
    /// </summary>
    
    public global::System.Int32 isReserveWifi{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 是否贴片分发的游戏
    /// </summary>
    
    public global::System.Int32 joint{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 游戏的状态，0正常，1下线，2不可玩
    /// </summary>
    
    public global::System.Int32 status{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 0为Android游戏，1为IOS游戏
    /// </summary>
    
    public global::System.Int32 appId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 9.24新增 appId是1时原先游戏id，对应通知败者通知客户端时使用客户端原先的游戏
    /// </summary>
    
    public global::System.Int64 baseGameId{get;set;}=default(global::System.Int64);
    
    /// <summary>
    /// fromId goes under tag 9 and curFromId under tag 19, so each keeps its own wire slot.
    /// </summary>
    public global::System.String fromId{get;set;}="";
    
    public global::System.Int32 area{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 以下是安卓端字段
    /// </summary>
    
    public global::System.String adrPackageName{get;set;}="";
    
    public global::System.String adrDownloadUrl{get;set;}="";
    
    public global::System.String adrVersion{get;set;}="";
    
    /// <summary>
    /// adrVersionCode is a 64-bit number, while adrVersion beside it holds the version as a string.
    /// </summary>
    public global::System.Int64 adrVersionCode{get;set;}=default(global::System.Int64);
    
    public global::System.String gameBrief{get;set;}="";
    
    public global::System.String dlWndContent{get;set;}="";
    
    public global::System.String adrFileMd5{get;set;}="";
    
    public global::System.String curFromId{get;set;}="";
    
    /// <summary>
    /// adrFileSize is a string here. GameUpdatePushInfo carries its size, upgradeSize, as Int64.
    /// </summary>
    public global::System.String adrFileSize{get;set;}="";
    
    /// <summary>
    /// channelId is Int64 in this struct but a string in GameReserveReq, so values passed between
    /// the two need a conversion.
    /// </summary>
    public global::System.Int64 channelId{get;set;}=default(global::System.Int64);
    
    public global::System.Int64 anchorId{get;set;}=default(global::System.Int64);
    
    /// <summary>
    /// pcGameInfoJson travels as an opaque string under tag 24. This code never parses it.
    /// </summary>
    public global::System.String pcGameInfoJson{get;set;}="";

    /// <summary>
    /// Tags run 0 to 17, skip 18, run 19 to 22, skip 23, and end at 24. String fields pass the
    /// extra true flag. The 64-bit fields, baseGameId, adrVersionCode, channelId and anchorId, go
    /// through the Int64 overload of Write.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.gameId,0);_os.Write(this.gameName,1,true);_os.Write(this.gameIcon,2,true);_os.Write(this.postStatus,3);_os.Write(this.isReserveWifi,4);_os.Write(this.joint,5);_os.Write(this.status,6);_os.Write(this.appId,7);_os.Write(this.baseGameId,8);_os.Write(this.fromId,9,true);_os.Write(this.area,10);_os.Write(this.adrPackageName,11,true);_os.Write(this.adrDownloadUrl,12,true);_os.Write(this.adrVersion,13,true);_os.Write(this.adrVersionCode,14);_os.Write(this.gameBrief,15,true);_os.Write(this.dlWndContent,16,true);_os.Write(this.adrFileMd5,17,true);_os.Write(this.curFromId,19,true);_os.Write(this.adrFileSize,20,true);_os.Write(this.channelId,21);_os.Write(this.anchorId,22);_os.Write(this.pcGameInfoJson,24,true);}
    /// <summary>
    /// Mirrors the tag table of WriteTo exactly. Every field is read with the flag false, and its
    /// current value is passed as the starting value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){gameId=_is.Read(gameId,0,false);gameName=_is.Read(gameName,1,false);gameIcon=_is.Read(gameIcon,2,false);postStatus=_is.Read(postStatus,3,false);isReserveWifi=_is.Read(isReserveWifi,4,false);joint=_is.Read(joint,5,false);status=_is.Read(status,6,false);appId=_is.Read(appId,7,false);baseGameId=_is.Read(baseGameId,8,false);fromId=_is.Read(fromId,9,false);area=_is.Read(area,10,false);adrPackageName=_is.Read(adrPackageName,11,false);adrDownloadUrl=_is.Read(adrDownloadUrl,12,false);adrVersion=_is.Read(adrVersion,13,false);adrVersionCode=_is.Read(adrVersionCode,14,false);gameBrief=_is.Read(gameBrief,15,false);dlWndContent=_is.Read(dlWndContent,16,false);adrFileMd5=_is.Read(adrFileMd5,17,false);curFromId=_is.Read(curFromId,19,false);adrFileSize=_is.Read(adrFileSize,20,false);channelId=_is.Read(channelId,21,false);anchorId=_is.Read(anchorId,22,false);pcGameInfoJson=_is.Read(pcGameInfoJson,24,false);}
    /// <summary>
    /// Prints all twenty-three fields in declaration order, so a new field must be added here as
    /// well as to both stream methods.
    /// </summary>
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(gameId,"gameId");_ds.Display(gameName,"gameName");_ds.Display(gameIcon,"gameIcon");_ds.Display(postStatus,"postStatus");_ds.Display(isReserveWifi,"isReserveWifi");_ds.Display(joint,"joint");_ds.Display(status,"status");_ds.Display(appId,"appId");_ds.Display(baseGameId,"baseGameId");_ds.Display(fromId,"fromId");_ds.Display(area,"area");_ds.Display(adrPackageName,"adrPackageName");_ds.Display(adrDownloadUrl,"adrDownloadUrl");_ds.Display(adrVersion,"adrVersion");_ds.Display(adrVersionCode,"adrVersionCode");_ds.Display(gameBrief,"gameBrief");_ds.Display(dlWndContent,"dlWndContent");_ds.Display(adrFileMd5,"adrFileMd5");_ds.Display(curFromId,"curFromId");_ds.Display(adrFileSize,"adrFileSize");_ds.Display(channelId,"channelId");_ds.Display(anchorId,"anchorId");_ds.Display(pcGameInfoJson,"pcGameInfoJson");}}}
