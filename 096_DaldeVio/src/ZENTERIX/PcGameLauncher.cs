/*
 * Carries launch data for a PC game: two game ids, a launch picture, an APK JSON string, a landing
 * URL, detail records, a config id and an integer-to-text map. The backing fields are declared out
 * of order, but WriteTo and ReadFrom both walk tags 0 through 7 in one fixed order, and Display
 * prints the fields in that same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcGameLauncher
/// </summary>
public sealed class PcGameLauncher : JceStruct {
    /// <summary>
    /// These three ids default to 0 and are declared together, apart from their properties further
    /// down.
    /// </summary>
    private int _iGameId = 0;
    private int _iPcGameId = 0;
    private int _iConfId = 0;

    public int iGameId {
        get {
            return _iGameId;
        }
        set {
            _iGameId = value;
        }
    }

    private string _sLaunchPic = "";

    public string sLaunchPic {
        get {
            return _sLaunchPic;
        }
        set {
            _sLaunchPic = value;
        }
    }

    /// <summary>
    /// Held as a raw string; nothing in this class parses it as JSON.
    /// </summary>
    private string _sApkJson = "";

    public string sApkJson {
        get {
            return _sApkJson;
        }
        set {
            _sApkJson = value;
        }
    }

    private string _sLandingUrl = "";

    public string sLandingUrl {
        get {
            return _sLandingUrl;
        }
        set {
            _sLandingUrl = value;
        }
    }

    public int iPcGameId {
        get {
            return _iPcGameId;
        }
        set {
            _iPcGameId = value;
        }
    }

    public List<global::GameRecommend.GameDetailPc> vPcGameDetail { get; set; } = null;
    public int iConfId {
        get {
            return _iConfId;
        }
        set {
            _iConfId = value;
        }
    }

    /// <summary>
    /// Maps integer keys to strings. It starts null and is written and read under tag 7.
    /// </summary>
    public Dictionary<int, string> mpBtnType2Text { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iGameId, 0);
        _os.Write(sLaunchPic, 1, true);
        _os.Write(sApkJson, 2, true);
        _os.Write(sLandingUrl, 3, true);
        // iPcGameId uses tag 4 even though its property is declared after the strings; the tag,
        // not the member order, fixes its place in the stream.
        _os.Write(iPcGameId, 4);
        _os.Write(vPcGameDetail, 5);
        _os.Write(iConfId, 6);
        _os.Write(mpBtnType2Text, 7);
    }

    /// <summary>
    /// Each Read passes the current value as the default, so a tag missing from the input leaves
    /// that field unchanged.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        iGameId = _is.Read(iGameId, 0, false);
        sLaunchPic = _is.Read(sLaunchPic, 1, false);
        sApkJson = _is.Read(sApkJson, 2, false);
        sLandingUrl = _is.Read(sLandingUrl, 3, false);
        iPcGameId = _is.Read(iPcGameId, 4, false);
        vPcGameDetail = (List<global::GameRecommend.GameDetailPc>)_is.Read(vPcGameDetail, 5, false);
        iConfId = _is.Read(iConfId, 6, false);
        mpBtnType2Text = (Dictionary<int, string>)_is.Read(mpBtnType2Text, 7, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iGameId, "iGameId");
        _ds.Display(sLaunchPic, "sLaunchPic");
        _ds.Display(sApkJson, "sApkJson");
        _ds.Display(sLandingUrl, "sLandingUrl");
        _ds.Display(iPcGameId, "iPcGameId");
        _ds.Display(vPcGameDetail, "vPcGameDetail");
        _ds.Display(iConfId, "iConfId");
        _ds.Display(mpBtnType2Text, "mpBtnType2Text");
    }
}
