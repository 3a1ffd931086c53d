/*
 * Pairs a user profile with a live-info struct, both nested Jce structs, under tags 0 and 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PcSystemTrayLiveItem
/// </summary>
public sealed class PcSystemTrayLiveItem : JceStruct {
    /// <summary>
    /// Both members start null, and ReadFrom leaves either one null when its tag is absent.
    /// </summary>
    public UserProfile tUserProfile { get; set; } = null;
    public GameLiveInfo tLive { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(tUserProfile, 0);
        _os.Write(tLive, 1);
    }

    public override void ReadFrom(JceInputStream _is) {
        tUserProfile = (UserProfile)_is.Read(tUserProfile, 0, false);
        tLive = (GameLiveInfo)_is.Read(tLive, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserProfile, "tUserProfile");
        _ds.Display(tLive, "tLive");
    }
}
