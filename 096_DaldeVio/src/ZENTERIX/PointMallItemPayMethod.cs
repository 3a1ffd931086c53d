/*
 * Stores one payment option for a point-mall item: a pay type, a price and a point-back amount,
 * encoded under tags 0 to 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;
/// <summary>
/// Struct: PointMallItemPayMethod
/// </summary>
public sealed class PointMallItemPayMethod : JceStruct {
    private int _iPayType = 0;

    public int iPayType {
        get {
            return _iPayType;
        }
        set {
            _iPayType = value;
        }
    }

    /// <summary>
    /// The price is a 64-bit value that starts at 0. The class keeps it as given, with no check on
    /// its sign.
    /// </summary>
    private long _lPrice = 0L;

    public long lPrice {
        get {
            return _lPrice;
        }
        set {
            _lPrice = value;
        }
    }

    /// <summary>
    /// Defaults to 0 and is stored separately from lPrice; nothing here derives one from the other.
    /// </summary>
    private int _iPointBack = 0;

    public int iPointBack {
        get {
            return _iPointBack;
        }
        set {
            _iPointBack = value;
        }
    }

    public override void WriteTo(JceOutputStream _os) {
        _os.Write(iPayType, 0);
        _os.Write(lPrice, 1);
        _os.Write(iPointBack, 2);
    }

    public override void ReadFrom(JceInputStream _is) {
        iPayType = _is.Read(iPayType, 0, false);
        lPrice = _is.Read(lPrice, 1, false);
        iPointBack = _is.Read(iPointBack, 2, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iPayType, "iPayType");
        _ds.Display(lPrice, "lPrice");
        _ds.Display(iPointBack, "iPointBack");
    }
}
