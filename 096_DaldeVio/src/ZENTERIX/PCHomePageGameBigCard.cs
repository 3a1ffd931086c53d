/*
 * Carries a list of hot games, a total count and an integer-to-SlotAd map, serialized under tags
 * 0, 1 and 2 in the same order by WriteTo and ReadFrom.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PCHomePageGameBigCard
/// </summary>
public sealed class PCHomePageGameBigCard : JceStruct {
    public List<global::GameRecommend.PcHomePageHotGameInfo> hotlist { get; set; } = null;
    /// <summary>
    /// Defaults to 0 and is stored apart from hotlist, so nothing in this class ties it to
    /// hotlist's length.
    /// </summary>
    private int _total = 0;

    public int total {
        get {
            return _total;
        }
        set {
            _total = value;
        }
    }

    /// <summary>
    /// 标记位图,不一定所有位置都有广告，广告跟随热门游戏 
    /// </summary>
    public Dictionary<int, global::ZENTERIX.SlotAd> mpPos2Ad { get; set; } = null;
    /// <summary>
    /// These tag numbers must match the ones in ReadFrom and the peer that decodes the bytes;
    /// renumbering one breaks the wire format.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(hotlist, 0);
        _os.Write(total, 1);
        _os.Write(mpPos2Ad, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        hotlist = (List<global::GameRecommend.PcHomePageHotGameInfo>)_is.Read(hotlist, 0, false);
        total = _is.Read(total, 1, false);
        mpPos2Ad = (Dictionary<int, global::ZENTERIX.SlotAd>)_is.Read(mpPos2Ad, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(hotlist, "hotlist");
        _ds.Display(total, "total");
        _ds.Display(mpPos2Ad, "mpPos2Ad");
    }
}
