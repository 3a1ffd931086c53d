/*
 * Holds a background image URL and a jump URL, encoded as strings under tags 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcHomePageFocusModuleRes
/// </summary>
public sealed class PcHomePageFocusModuleRes : JceStruct {
    /// <summary>
    /// Defaults to an empty string, which ReadFrom keeps if tag 0 is absent.
    /// </summary>
    private string _sBackGroundUrl = "";

    public string sBackGroundUrl {
        get {
            return _sBackGroundUrl;
        }
        set {
            _sBackGroundUrl = value;
        }
    }

    private string _sBackGroundJumpUrl = "";

    public string sBackGroundJumpUrl {
        get {
            return _sBackGroundJumpUrl;
        }
        set {
            _sBackGroundJumpUrl = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        // Both fields are strings, so each goes through the three-argument Write. The tags must
        // match those in ReadFrom.
        _os.Write(sBackGroundUrl, 0, true);
        _os.Write(sBackGroundJumpUrl, 1, true);
    }

    public override void ReadFrom(JceInputStream _is) {
        sBackGroundUrl = _is.Read(sBackGroundUrl, 0, false);
        sBackGroundJumpUrl = _is.Read(sBackGroundJumpUrl, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sBackGroundUrl, "sBackGroundUrl");
        _ds.Display(sBackGroundJumpUrl, "sBackGroundJumpUrl");
    }
}
