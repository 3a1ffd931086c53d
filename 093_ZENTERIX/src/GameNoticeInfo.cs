/*
 * Carries one notice across Jce streams: three strings, tag, text and url, then an isDownloadPage
 * integer. The tags run 0 to 3 in declaration order, and ReadFrom reads them back in the same
 * order.
 */
using System; namespace GameRelease{using System.Text;using Wup.Jce;
public sealed class GameNoticeInfo : JceStruct{
    
    public global::System.String tag{get;set;}="";
    
    public global::System.String text{get;set;}="";
    
    public global::System.String url{get;set;}="";

    public global::System.Int32 isDownloadPage{get;set;}=default(global::System.Int32);

    /// <summary>
    /// The three strings pass the extra true flag to Write. The integer at tag 3 does not.
    /// </summary>
    public override void WriteTo(JceOutputStream _os){_os.Write(this.tag,0,true);_os.Write(this.text,1,true);_os.Write(this.url,2,true);_os.Write(this.isDownloadPage,3);}
    public override void ReadFrom(JceInputStream _is){tag=_is.Read(tag,0,false);text=_is.Read(text,1,false);url=_is.Read(url,2,false);isDownloadPage=_is.Read(isDownloadPage,3,false);}
    public override void Display(StringBuilder _os,int _level){var _ds=new JceDisplayer(_os,_level);_ds.Display(tag,"tag");_ds.Display(text,"text");_ds.Display(url,"url");_ds.Display(isDownloadPage,"isDownloadPage");}}}
