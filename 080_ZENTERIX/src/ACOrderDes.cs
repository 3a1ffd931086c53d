/*
 * Holds a status title and subtitle as two strings at tags 0 and 1, both written with the true
 * flag and read back as optional.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 订单描述
/// </summary>
public sealed class ACOrderDes : JceStruct
{
    /// <summary>
    /// Initialized to "" so the property returns an empty string, not null, before any read or
    /// assignment.
    /// </summary>
    private string _sStatuTitle = "";

    private string _sStatuSubhead = "";

    /// <summary>
    /// The setter stores any value, including null, without checks.
    /// </summary>
    public string sStatuTitle
    {
        get
        {
            return _sStatuTitle;
        }
        set
        {
            _sStatuTitle = value;
        }
    }

    public string sStatuSubhead
    {
        get
        {
            return _sStatuSubhead;
        }
        set
        {
            _sStatuSubhead = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sStatuTitle, 0, true);
        _os.Write(this.sStatuSubhead, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sStatuTitle = _is.Read(this.sStatuTitle, 0, false);
        this.sStatuSubhead = _is.Read(this.sStatuSubhead, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.sStatuTitle, "sStatuTitle");
        _d.Display(this.sStatuSubhead, "sStatuSubhead");
    }
}
