/*
 * Carries a name string and an image string for one welfare content entry across Jce streams under
 * tags 0 and 1, both passing the extra true flag on write.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameWelfareInfoContent : JceStruct{
    
    public global::System.String contentName{get;set;}="";
    
    public global::System.String contentImg{get;set;}="";

    /// <summary>
    /// Both fields pass the extra true flag that string writes use throughout this group.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.contentName,0,true);_os.Write(this.contentImg,1,true);}
    public override void ReadFrom(JceInputStream _is){contentName=_is.Read(contentName,0,false);contentImg=_is.Read(contentImg,1,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(contentName,"contentName");_ds.Display(contentImg,"contentImg");}}}
