/*
 * Stores one entry of a complaint's history as a JCE struct, a long uid at tag 0 and an int opt at
 * tag 1, which WriteTo, ReadFrom and Display handle in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class ACComplainOptRecord : JceStruct
{
    public ACComplainOptRecord()
    {
    }

    private long _lUid;
    private int _iOpt;

    public long lUid {
        get => _lUid;
        set => this._lUid = value;
    }

    public int iOpt {
        get => _iOpt;
        set => this._iOpt = value;
    }


    public override void WriteTo(JceOutputStream _os) {
        _os.Write(lUid, 0);
        _os.Write(iOpt, 1);
    }

    /// <summary>
    /// Reads are not required, so a fresh record missing both tags keeps lUid and iOpt at 0.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.lUid = _is.Read(this.lUid, 0, false);
        this.iOpt = _is.Read(this.iOpt, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lUid, "lUid");
        _ds.Display(this.iOpt, "iOpt");
    }
}
