/*
 * Holds a reply as an int code at JCE tag 0 and a message string at tag 1, written, read and
 * displayed in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class OwSignInviteRsp : JceStruct
{
    private int _iCode;

    /// <summary>
    /// Starts empty, so a new reply holds no null message until one is assigned.
    /// </summary>
    private string _sMessage = "";

    public int iCode
    {
        get
        {
            return _iCode;
        }
        set
        {
            _iCode = value;
        }
    }

    public string sMessage
    {
        get
        {
            return _sMessage;
        }
        set
        {
            _sMessage = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCode, 0);
        _os.Write(sMessage, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Both tags are read as optional.
        iCode = _is.Read(iCode, 0, false);
        sMessage = _is.Read(sMessage, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iCode, "iCode");
        jceDisplayer.Display(sMessage, "sMessage");
    }
}
