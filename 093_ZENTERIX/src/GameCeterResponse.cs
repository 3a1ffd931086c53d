/*
 * Carries an integer res and a string msg through Jce streams under tags 0 and 1. It is the body
 * that the three response structs in this group nest under their own tag 0.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameCeterResponse : JceStruct{
    
    public global::System.Int32 res{get;set;}=default(global::System.Int32);
    
    public global::System.String msg{get;set;}="";

    public override void WriteTo(JceOutputStream _os){_os.Write(this.res,0);_os.Write(this.msg,1,true);}
    /// <summary>
    /// Both reads pass each field's current value and the flag false.
    /// </summary>
    public override void ReadFrom(JceInputStream _is){res=_is.Read(res,0,false);msg=_is.Read(msg,1,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(res,"res");_ds.Display(msg,"msg");}}}
