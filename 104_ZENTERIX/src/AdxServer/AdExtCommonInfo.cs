/*
 * Jce-serializable holder for extra Adx info with one list of danmaku text strings, written under
 * tag 5 by WriteTo, read back from tag 5 by ReadFrom and printed with its name by Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace AdxServer
{
    /// <summary>
    /// Adx额外信息结构
    /// </summary>
    public sealed class AdExtCommonInfo : JceStruct
    {
    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(this.danmaku, 5);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        this.danmaku = (List<string>)_is.Read(this.danmaku, 5, false);
    }
    
    override public void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.danmaku, "danmaku");
    }
	    /// <summary>
	    /// 广告下发的弹幕文案
	    /// </summary>
        public List<string> danmaku { get; set; }
    }
}
