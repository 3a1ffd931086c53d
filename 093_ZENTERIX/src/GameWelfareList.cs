/*
 * Carries one welfare list across Jce streams: a name, a list of prize items, four integers for
 * status, type and id, and a list of prize info entries, under tags 0 to 6. The two lists have no
 * initializer, so they are null until a caller or ReadFrom sets them.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameWelfareList : JceStruct{
    
    public global::System.String sName{get;set;}="";
    
    /// <summary>
    /// Null on a new instance, unlike sName, which starts empty.
    /// </summary>
    public global::System.Collections.Generic.List<GameRelease.GameWelfarePrizeItem> vItem{get;set;}
    
    public global::System.Int32 iStatus{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 iGetWelfareType{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 iPrizeType{get;set;}=default(global::System.Int32);
    
    public global::System.Int32 iWelfareId{get;set;}=default(global::System.Int32);
    
    public global::System.Collections.Generic.List<GameRelease.GameWelfarePrizeInfo> vPrizeInfoList{get;set;}

    /// <summary>
    /// The two lists are cast to object, so these calls bind to the Write overload taking object
    /// instead of any typed list overload. Tag order matches ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.sName,0,true);_os.Write((object)this.vItem,1);_os.Write(this.iStatus,2);_os.Write(this.iGetWelfareType,3);_os.Write(this.iPrizeType,4);_os.Write(this.iWelfareId,5);_os.Write((object)this.vPrizeInfoList,6);}
    /// <summary>
    /// The lists are passed in as their current values, which may be null, with the flag false like
    /// every other field.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){sName=_is.Read(sName,0,false);vItem=_is.Read(vItem,1,false);iStatus=_is.Read(iStatus,2,false);iGetWelfareType=_is.Read(iGetWelfareType,3,false);iPrizeType=_is.Read(iPrizeType,4,false);iWelfareId=_is.Read(iWelfareId,5,false);vPrizeInfoList=_is.Read(vPrizeInfoList,6,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(sName,"sName");_ds.Display(vItem,"vItem");_ds.Display(iStatus,"iStatus");_ds.Display(iGetWelfareType,"iGetWelfareType");_ds.Display(iPrizeType,"iPrizeType");_ds.Display(iWelfareId,"iWelfareId");_ds.Display(vPrizeInfoList,"vPrizeInfoList");}}}
