/*
 * Carries an update notice for one game across Jce streams. It holds the icon, download addresses,
 * the new and current version, update detail and size, package and game names, a count, platform,
 * base and uid ids, and a checksum. The tags run 0 to 15 without gaps, in declaration order.
 * WriteTo, ReadFrom and Display walk that same order, so adding a field means adding it to all
 * three with the next free tag.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameUpdatePushInfo : JceStruct{
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 游戏图标
    /// </summary>
    
    public global::System.String gameIcon{get;set;}="";

    /// <summary>
    /// 游戏包下载地址
    /// </summary>
    
    public global::System.String downloadUrl{get;set;}="";

    /// <summary>
    /// 游戏最新版本号(code)
    /// </summary>
    
    public global::System.Int64 versionCode{get;set;}=default(global::System.Int64);

    /// <summary>
    /// 游戏最新版本号(version)
    /// </summary>
    
    public global::System.String versionName{get;set;}="";

    /// <summary>
    /// 游戏更新详情
    /// </summary>
    
    public global::System.String gameUpgradeDetail{get;set;}="";

    /// <summary>
    /// 当前版本号
    /// </summary>
    
    public global::System.String oldVersionName{get;set;}="";

    /// <summary>
    /// 游戏更新大小
    /// </summary>
    
    public global::System.Int64 upgradeSize{get;set;}=default(global::System.Int64);

    /// <summary>
    /// 安卓apk包名
    /// </summary>
    
    public global::System.String packageName{get;set;}="";

    /// <summary>
    /// 游戏名称
    /// </summary>
    
    public global::System.String gameName{get;set;}="";

    /// <summary>
    /// 可以领取的奖励
    /// </summary>
    
    public global::System.Int32 canReceivedCouponCnt{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 0为Android游戏，1为IOS游戏
    /// </summary>
    
    public global::System.Int32 appId{get;set;}=default(global::System.Int32);

    /// <summary>
    /// 9.24新增 appId是1时原先游戏id，对应通知败者通知客户端时使用客户端原先的游戏
    /// </summary>
    
    public global::System.Int64 baseGameId{get;set;}=default(global::System.Int64);
    
    /// <summary>
    /// gameUid is a 64-bit id at tag 13, separate from gameId at tag 0 and baseGameId at tag 12.
    /// </summary>
    public global::System.Int64 gameUid{get;set;}=default(global::System.Int64);
    
    /// <summary>
    /// adrFileMd5 travels as a plain string under tag 14. This struct stores it without checking
    /// it.
    /// </summary>
    public global::System.String adrFileMd5{get;set;}="";
    
    /// <summary>
    /// pcDownloadUrl is the last field at tag 15, after downloadUrl at tag 2, so the two addresses
    /// occupy separate slots.
    /// </summary>
    public global::System.String pcDownloadUrl{get;set;}="";

    /// <summary>
    /// String fields pass the extra true flag. versionCode, upgradeSize, baseGameId and gameUid go
    /// through the Int64 overload, and the rest are Int32.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.gameId,0);_os.Write(this.gameIcon,1,true);_os.Write(this.downloadUrl,2,true);_os.Write(this.versionCode,3);_os.Write(this.versionName,4,true);_os.Write(this.gameUpgradeDetail,5,true);_os.Write(this.oldVersionName,6,true);_os.Write(this.upgradeSize,7);_os.Write(this.packageName,8,true);_os.Write(this.gameName,9,true);_os.Write(this.canReceivedCouponCnt,10);_os.Write(this.appId,11);_os.Write(this.baseGameId,12);_os.Write(this.gameUid,13);_os.Write(this.adrFileMd5,14,true);_os.Write(this.pcDownloadUrl,15,true);}
    /// <summary>
    /// Reads tags 0 to 15 back in order with the flag false, passing each field's current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){gameId=_is.Read(gameId,0,false);gameIcon=_is.Read(gameIcon,1,false);downloadUrl=_is.Read(downloadUrl,2,false);versionCode=_is.Read(versionCode,3,false);versionName=_is.Read(versionName,4,false);gameUpgradeDetail=_is.Read(gameUpgradeDetail,5,false);oldVersionName=_is.Read(oldVersionName,6,false);upgradeSize=_is.Read(upgradeSize,7,false);packageName=_is.Read(packageName,8,false);gameName=_is.Read(gameName,9,false);canReceivedCouponCnt=_is.Read(canReceivedCouponCnt,10,false);appId=_is.Read(appId,11,false);baseGameId=_is.Read(baseGameId,12,false);gameUid=_is.Read(gameUid,13,false);adrFileMd5=_is.Read(adrFileMd5,14,false);pcDownloadUrl=_is.Read(pcDownloadUrl,15,false);}
    /// <summary>
    /// Prints the sixteen fields with their property names at the given indent level.
    /// </summary>
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(gameId,"gameId");_ds.Display(gameIcon,"gameIcon");_ds.Display(downloadUrl,"downloadUrl");_ds.Display(versionCode,"versionCode");_ds.Display(versionName,"versionName");_ds.Display(gameUpgradeDetail,"gameUpgradeDetail");_ds.Display(oldVersionName,"oldVersionName");_ds.Display(upgradeSize,"upgradeSize");_ds.Display(packageName,"packageName");_ds.Display(gameName,"gameName");_ds.Display(canReceivedCouponCnt,"canReceivedCouponCnt");_ds.Display(appId,"appId");_ds.Display(baseGameId,"baseGameId");_ds.Display(gameUid,"gameUid");_ds.Display(adrFileMd5,"adrFileMd5");_ds.Display(pcDownloadUrl,"pcDownloadUrl");}}}
