/*
 * Wraps a single GameCeterResponse under tag 0 as the reply body.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameReserveWifiDlResp : JceStruct{
    
    public GameRelease.GameCeterResponse response{get;set;}

    public override void WriteTo(JceOutputStream _os){_os.Write(this.response,0);}
    public override void ReadFrom(JceInputStream _is){response=_is.Read(response,0,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(response,"response");}}}
