/*
 * Holds a PC home-page big card as a Jce struct: an integer data type plus two lists, one of
 * play-mall cards and one of game cards. WriteTo and ReadFrom move the three fields under tags 0
 * to 2 in the same order, and Display prints them by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// 其中一个type是PlayMallNewHome.PcSellModule的结构体 没定义的展示到端上就是空的
/// Struct: PCHomePageBigCard
/// </summary>
public sealed class PCHomePageBigCard : JceStruct {
    /// <summary>
    /// Starts at 0, which is also what ReadFrom keeps when tag 0 is absent.
    /// </summary>
    private int _iDataType = 0;

    public int iDataType {
        get {
            return _iDataType;
        }
        set {
            _iDataType = value;
        }
    }

    /// <summary>
    /// Both lists start null, and each is read from its own tag, so either one can still be null
    /// after ReadFrom.
    /// </summary>
    public List<global::ZENTERIX.PCHomePagePlayMallBigCard> vPlayMall { get; set; } = null;
    public List<global::ZENTERIX.PCHomePageGameBigCard> vGame { get; set; } = null;
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iDataType, 0);
        _os.Write(vPlayMall, 1);
        _os.Write(vGame, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        iDataType = _is.Read(iDataType, 0, false);
        vPlayMall = (List<global::ZENTERIX.PCHomePagePlayMallBigCard>)_is.Read(vPlayMall, 1, false);
        vGame = (List<global::ZENTERIX.PCHomePageGameBigCard>)_is.Read(vGame, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iDataType, "iDataType");
        _ds.Display(vPlayMall, "vPlayMall");
        _ds.Display(vGame, "vGame");
    }
}
