/*
 * Wraps a UserRecItem with an interaction type, a byte payload and a context map. These are the
 * same three fields PcInteractData carries, placed here at tags 1 to 3 after the item at tag 0.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcRecItem
/// </summary>
public sealed class PcRecItem : JceStruct {
    /// <summary>
    /// A nested struct that starts null. It is written and read as a whole under tag 0.
    /// </summary>
    public UserRecItem tItem { get; set; } = null;
    private int _iInteractType = 0;

    public int iInteractType {
        get {
            return _iInteractType;
        }
        set {
            _iInteractType = value;
        }
    }

    public List<byte> vInteractData { get; set; } = null;
    public Dictionary<string, string> mpContext { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tItem, 0);
        _os.Write(iInteractType, 1);
        _os.Write(vInteractData, 2);
        _os.Write(mpContext, 3);
    }

    public override void ReadFrom(JceInputStream _is) {
        // The nested struct is read with the current value passed in and then cast back to
        // UserRecItem.
        tItem = (UserRecItem)_is.Read(tItem, 0, false);
        iInteractType = _is.Read(iInteractType, 1, false);
        vInteractData = (List<byte>)_is.Read(vInteractData, 2, false);
        mpContext = (Dictionary<string, string>)_is.Read(mpContext, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tItem, "tItem");
        _ds.Display(iInteractType, "iInteractType");
        _ds.Display(vInteractData, "vInteractData");
        _ds.Display(mpContext, "mpContext");
    }
}
