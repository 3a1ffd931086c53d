/*
 * Wraps an order invitation for delivery as a JCE struct: the OrderInvitationInfo at tag 0, then
 * int expire and begin-time values and an action string at tags 1 to 3. WriteTo, ReadFrom and
 * Display handle the fields in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanyOrderInvitationNotice : JceStruct
{
    public AccompanyOrderInvitationNotice()
    {
    }

    private int _iExpire;
    private int _iBeginTime;
    private string _sAction = "";

    /// <summary>
    /// tInvitation starts null; sAction starts empty and the two ints at 0.
    /// </summary>
    public OrderInvitationInfo tInvitation { get; set; }

    public int iExpire {
        get => _iExpire;
        set => this._iExpire = value;
    }

    public int iBeginTime {
        get => _iBeginTime;
        set => this._iBeginTime = value;
    }

    public string sAction {
        get => _sAction;
        set => this._sAction = value;
    }


    /// <summary>
    /// The invitation goes through the JceStruct overload and the action string is written with an
    /// extra true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write((JceStruct)tInvitation, 0);
        _os.Write(iExpire, 1);
        _os.Write(iBeginTime, 2);
        _os.Write(sAction, 3, true);
    }

    /// <summary>
    /// Reads are not required, so a field whose tag is absent keeps its current value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.tInvitation = (OrderInvitationInfo)_is.Read(this.tInvitation, 0, false);
        this.iExpire = _is.Read(this.iExpire, 1, false);
        this.iBeginTime = _is.Read(this.iBeginTime, 2, false);
        this.sAction = _is.Read(this.sAction, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.tInvitation, "tInvitation");
        _ds.Display(this.iExpire, "iExpire");
        _ds.Display(this.iBeginTime, "iBeginTime");
        _ds.Display(this.sAction, "sAction");
    }
}
