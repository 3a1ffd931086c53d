/*
 * Requests order options for a presenter as a JCE struct: the caller's UserId at tag 0 and the
 * presenter's long uid at tag 1, handled in that order by WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanyOrderOptionReq : JceStruct
{
    public AccompanyOrderOptionReq()
    {
    }

    private long _lPresenterUid;

    public UserId tId { get; set; }

    public long lPresenterUid {
        get => _lPresenterUid;
        set => this._lPresenterUid = value;
    }


    public override void WriteTo(JceOutputStream _os) {
        _os.Write((JceStruct)tId, 0);
        _os.Write(lPresenterUid, 1);
    }

    /// <summary>
    /// tId is cast back from the stream to UserId; with no tag 1 present, lPresenterUid keeps its
    /// current value, 0 on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.tId = (UserId)_is.Read(this.tId, 0, false);
        this.lPresenterUid = _is.Read(this.lPresenterUid, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tId, "tId");
        _ds.Display(this.lPresenterUid, "lPresenterUid");
    }
}
