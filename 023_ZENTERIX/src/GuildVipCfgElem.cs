/*
 * Describes one VIP configuration entry as a level number with a name and a decoration picture
 * string, and moves it through a JCE tagged stream. WriteTo emits tags 0 to 2, ReadFrom reads the
 * same tags back, and Display prints the fields in that order, so the tag numbers must stay in
 * step across all three methods.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class GuildVipCfgElem : JceStruct
{
    private string _sName = "";

    private string _sDecoPic = "";

    private int _iVip;

    public int iVip
    {
        get
        {
            return _iVip;
        }
        set
        {
            _iVip = value;
        }
    }

    public string sName
    {
        get
        {
            return _sName;
        }
        set
        {
            _sName = value;
        }
    }

    public string sDecoPic
    {
        get
        {
            return _sDecoPic;
        }
        set
        {
            _sDecoPic = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iVip, 0);
        _os.Write(sName, 1, true);
        _os.Write(sDecoPic, 2, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Each Read gets the field's current value and stores the result back.
        iVip = _is.Read(iVip, 0, false);
        sName = _is.Read(sName, 1, false);
        sDecoPic = _is.Read(sDecoPic, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iVip, "iVip");
        jceDisplayer.Display(sName, "sName");
        jceDisplayer.Display(sDecoPic, "sDecoPic");
    }
}
