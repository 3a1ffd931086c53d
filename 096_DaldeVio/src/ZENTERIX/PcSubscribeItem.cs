/*
 * Wraps a PcRecItem with one integer, encoded under tags 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// 已订阅房间数据 
/// Struct: PcSubscribeItem
/// </summary>
public sealed class PcSubscribeItem : JceStruct {
    /// <summary>
    /// A nested recommendation item that starts null. It is serialized whole under tag 0, and its
    /// own fields keep their inner tags.
    /// </summary>
    public PcRecItem tItem { get; set; } = null;
    private int _iRcmd = 0;

    public int iRcmd {
        get {
            return _iRcmd;
        }
        set {
            _iRcmd = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tItem, 0);
        _os.Write(iRcmd, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        tItem = (PcRecItem)_is.Read(tItem, 0, false);
        iRcmd = _is.Read(iRcmd, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tItem, "tItem");
        _ds.Display(iRcmd, "iRcmd");
    }
}
