/*
 * Bundles a nested UserId with lYYID, a channel id, iPercent, iMonths and a message string, and
 * moves them through JCE tags 0 to 5 in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class OwSignInviteReq : JceStruct
{
    private long _lYYID;

    private long _lChannelId;

    private int _iPercent;

    private int _iMonths;

    private string _sMessage = "";

    /// <summary>
    /// tUserId has no initializer, so it stays null until it is set or read. It is the only nested
    /// struct here and occupies tag 0.
    /// </summary>
    public UserId tUserId
    {
        get;
        set;
    }

    public long lYYID
    {
        get
        {
            return _lYYID;
        }
        set
        {
            _lYYID = value;
        }
    }

    public long lChannelId
    {
        get
        {
            return _lChannelId;
        }
        set
        {
            _lChannelId = value;
        }
    }

    public int iPercent
    {
        get
        {
            return _iPercent;
        }
        set
        {
            _iPercent = value;
        }
    }

    public int iMonths
    {
        get
        {
            return _iMonths;
        }
        set
        {
            _iMonths = value;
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
        _os.Write(tUserId, 0);
        _os.Write(lYYID, 1);
        _os.Write(lChannelId, 2);
        _os.Write(iPercent, 3);
        _os.Write(iMonths, 4);
        // Only the message string is written with the extra true argument.
        _os.Write(sMessage, 5, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The cast restores the UserId type on the nested value; the plain fields follow at tags 1
        // to 5 as optional reads.
        tUserId = (UserId)_is.Read(tUserId, 0, false);
        lYYID = _is.Read(lYYID, 1, false);
        lChannelId = _is.Read(lChannelId, 2, false);
        iPercent = _is.Read(iPercent, 3, false);
        iMonths = _is.Read(iMonths, 4, false);
        sMessage = _is.Read(sMessage, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(tUserId, "tUserId");
        jceDisplayer.Display(lYYID, "lYYID");
        jceDisplayer.Display(lChannelId, "lChannelId");
        jceDisplayer.Display(iPercent, "iPercent");
        jceDisplayer.Display(iMonths, "iMonths");
        jceDisplayer.Display(sMessage, "sMessage");
    }
}
