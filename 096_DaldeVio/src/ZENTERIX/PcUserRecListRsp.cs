/*
 * Wraps a UserRecListRsp with a maximum page value, at tags 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcUserRecListRsp
/// </summary>
public sealed class PcUserRecListRsp : JceStruct {
    public global::ZENTERIX.UserRecListRsp tSubRsp { get; set; } = null;
    /// <summary>
    /// Defaults to 0, which a reader also gets when tag 1 is absent. Nothing here checks it against
    /// a request's iPage.
    /// </summary>
    private int _iMaxPage = 0;

    public int iMaxPage {
        get {
            return _iMaxPage;
        }
        set {
            _iMaxPage = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tSubRsp, 0);
        _os.Write(iMaxPage, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        tSubRsp = (global::ZENTERIX.UserRecListRsp)_is.Read(tSubRsp, 0, false);
        iMaxPage = _is.Read(iMaxPage, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tSubRsp, "tSubRsp");
        _ds.Display(iMaxPage, "iMaxPage");
    }
}
