/*
 * Wraps a UserRecListReq with a page number, encoding the inner request at tag 0 and the page at
 * tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// 即满足跟随请求又满足PC特殊需求 
/// Struct: PcUserRecListReq
/// </summary>
public sealed class PcUserRecListReq : JceStruct {
    public global::ZENTERIX.UserRecListReq tSubReq { get; set; } = null;
    /// <summary>
    /// The page defaults to 0, and this class does not check it against any maximum.
    /// </summary>
    private int _iPage = 0;

    public int iPage {
        get {
            return _iPage;
        }
        set {
            _iPage = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tSubReq, 0);
        _os.Write(iPage, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        tSubReq = (global::ZENTERIX.UserRecListReq)_is.Read(tSubReq, 0, false);
        iPage = _is.Read(iPage, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tSubReq, "tSubReq");
        _ds.Display(iPage, "iPage");
    }
}
