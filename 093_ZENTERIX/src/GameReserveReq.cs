/*
 * Carries a game reservation request across Jce streams. It holds the user and game, contact
 * strings, client and channel fields, anchor ids, platform, area and source ids. WriteTo, ReadFrom
 * and Display each walk all seventeen fields in the same declaration order. The tag numbers are
 * not contiguous, so a maintainer adding or moving a field has to keep the tag lists of WriteTo
 * and ReadFrom identical.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameReserveReq : JceStruct{
    
    /// <summary>
    /// Starts as null because it has no initializer. Every other field starts as empty or zero.
    /// </summary>
    public ZENTERIX.UserId tId{get;set;}
    
    public global::System.Int32 gameId{get;set;}=default(global::System.Int32);
    
    public global::System.String phone{get;set;}="";
    
    public global::System.String qq{get;set;}="";
    
    public global::System.String address{get;set;}="";
    
    public global::System.String mail{get;set;}="";
    
    public global::System.Int32 client{get;set;}=default(global::System.Int32);
    
    public global::System.String channelType{get;set;}="";
    
    public global::System.String channelSubType{get;set;}="";
    
    public global::System.String channelId{get;set;}="";
    
    public global::System.Int32 gameType{get;set;}=default(global::System.Int32);
    
    /// <summary>
    /// anchorId and autoDlAnchorId are 64-bit, while every other numeric field here is Int32.
    /// </summary>
    public global::System.Int64 anchorId{get;set;}=default(global::System.Int64);
    
    public global::System.Int32 appId{get;set;}=default(global::System.Int32);
    
    public global::System.String fromId{get;set;}="";
    
    public global::System.Int32 area{get;set;}=default(global::System.Int32);
    
    /// <summary>
    /// curFromId sits at tag 17 and fromId at tag 14, so they are separate values on the wire even
    /// though both are strings.
    /// </summary>
    public global::System.String curFromId{get;set;}="";
    
    public global::System.Int64 autoDlAnchorId{get;set;}=default(global::System.Int64);

    /// <summary>
    /// Tag 7 is skipped between client at 6 and channelType at 8, and tag 16 is skipped between
    /// area at 15 and curFromId at 17. Every string field passes the extra true flag. Reordering
    /// these calls does not change the tags, but editing a tag here without editing ReadFrom breaks
    /// round trips.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.tId,0);_os.Write(this.gameId,1);_os.Write(this.phone,2,true);_os.Write(this.qq,3,true);_os.Write(this.address,4,true);_os.Write(this.mail,5,true);_os.Write(this.client,6);_os.Write(this.channelType,8,true);_os.Write(this.channelSubType,9,true);_os.Write(this.channelId,10,true);_os.Write(this.gameType,11);_os.Write(this.anchorId,12);_os.Write(this.appId,13);_os.Write(this.fromId,14,true);_os.Write(this.area,15);_os.Write(this.curFromId,17,true);_os.Write(this.autoDlAnchorId,18);}
    /// <summary>
    /// Reads each tag written above with the flag false, passing the field's current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){tId=_is.Read(tId,0,false);gameId=_is.Read(gameId,1,false);phone=_is.Read(phone,2,false);qq=_is.Read(qq,3,false);address=_is.Read(address,4,false);mail=_is.Read(mail,5,false);client=_is.Read(client,6,false);channelType=_is.Read(channelType,8,false);channelSubType=_is.Read(channelSubType,9,false);channelId=_is.Read(channelId,10,false);gameType=_is.Read(gameType,11,false);anchorId=_is.Read(anchorId,12,false);appId=_is.Read(appId,13,false);fromId=_is.Read(fromId,14,false);area=_is.Read(area,15,false);curFromId=_is.Read(curFromId,17,false);autoDlAnchorId=_is.Read(autoDlAnchorId,18,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(tId,"tId");_ds.Display(gameId,"gameId");_ds.Display(phone,"phone");_ds.Display(qq,"qq");_ds.Display(address,"address");_ds.Display(mail,"mail");_ds.Display(client,"client");_ds.Display(channelType,"channelType");_ds.Display(channelSubType,"channelSubType");_ds.Display(channelId,"channelId");_ds.Display(gameType,"gameType");_ds.Display(anchorId,"anchorId");_ds.Display(appId,"appId");_ds.Display(fromId,"fromId");_ds.Display(area,"area");_ds.Display(curFromId,"curFromId");_ds.Display(autoDlAnchorId,"autoDlAnchorId");}}}
