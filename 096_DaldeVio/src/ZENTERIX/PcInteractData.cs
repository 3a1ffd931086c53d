/*
 * Pairs an interaction type with a byte payload and a string-to-string context map, encoded under
 * tags 0 to 2.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// 前端可定义每种交互类型的vInteractData的数据 
/// Struct: PcInteractData
/// </summary>
public sealed class PcInteractData : JceStruct {
    private int _iInteractType = 0;

    public int iInteractType {
        get {
            return _iInteractType;
        }
        set {
            _iInteractType = value;
        }
    }

    /// <summary>
    /// A byte list that this class never decodes. It starts null.
    /// </summary>
    public List<byte> vInteractData { get; set; } = null;
    /// <summary>
    /// String keys and values. It starts null and is read back from tag 2.
    /// </summary>
    public Dictionary<string, string> mpContext { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iInteractType, 0);
        _os.Write(vInteractData, 1);
        _os.Write(mpContext, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        iInteractType = _is.Read(iInteractType, 0, false);
        vInteractData = (List<byte>)_is.Read(vInteractData, 1, false);
        mpContext = (Dictionary<string, string>)_is.Read(mpContext, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iInteractType, "iInteractType");
        _ds.Display(vInteractData, "vInteractData");
        _ds.Display(mpContext, "mpContext");
    }
}
