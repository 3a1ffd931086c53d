/*
 * Describes one invitation tied to a guild: the guild (lGuildId, lShortGuildId and sGuildName),
 * lInviteTime, user ids and a nickname, the message text, a resend value, the sender's telephone
 * and name strings, and sZenterixId. SendInvitationReq carries it as its tMsgInfo property.
 * WriteTo emits tags 0 to 11 in declaration order, ReadFrom reads the same tags back, and Display
 * prints them by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class InvitationInfo : JceStruct
{
    private long _lGuildId;

    /// <summary>
    /// lInviteTime is a long written at tag 1. The class applies no unit or clock to it, so the
    /// caller that sets it decides the scale.
    /// </summary>
    private long _lInviteTime;

    private long _lYYId;

    private long _lUid;

    private string _sNickName = "";

    private string _sMsgText = "";

    /// <summary>
    /// iResend is the only int among the numbers, and the class passes it through without checking
    /// it.
    /// </summary>
    private int _iResend;

    /// <summary>
    /// sSenderTel and sSenderName travel as plain strings at tags 7 and 8, with no format check.
    /// </summary>
    private string _sSenderTel = "";

    private string _sSenderName = "";

    private string _sGuildName = "";

    /// <summary>
    /// lShortGuildId is a separate long at tag 10; nothing in this class derives it from lGuildId.
    /// </summary>
    private long _lShortGuildId;

    private string _sZenterixId = "";

    public long lGuildId
    {
        get
        {
            return _lGuildId;
        }
        set
        {
            _lGuildId = value;
        }
    }

    public long lInviteTime
    {
        get
        {
            return _lInviteTime;
        }
        set
        {
            _lInviteTime = value;
        }
    }

    public long lYYId
    {
        get
        {
            return _lYYId;
        }
        set
        {
            _lYYId = value;
        }
    }

    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }

    public string sNickName
    {
        get
        {
            return _sNickName;
        }
        set
        {
            _sNickName = value;
        }
    }

    public string sMsgText
    {
        get
        {
            return _sMsgText;
        }
        set
        {
            _sMsgText = value;
        }
    }

    public int iResend
    {
        get
        {
            return _iResend;
        }
        set
        {
            _iResend = value;
        }
    }

    public string sSenderTel
    {
        get
        {
            return _sSenderTel;
        }
        set
        {
            _sSenderTel = value;
        }
    }

    public string sSenderName
    {
        get
        {
            return _sSenderName;
        }
        set
        {
            _sSenderName = value;
        }
    }

    public string sGuildName
    {
        get
        {
            return _sGuildName;
        }
        set
        {
            _sGuildName = value;
        }
    }

    public long lShortGuildId
    {
        get
        {
            return _lShortGuildId;
        }
        set
        {
            _lShortGuildId = value;
        }
    }

    public string sZenterixId
    {
        get
        {
            return _sZenterixId;
        }
        set
        {
            _sZenterixId = value;
        }
    }

    /// <summary>
    /// Writes each property under its fixed tag. The six strings take the extra true argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lGuildId, 0);
        _os.Write(lInviteTime, 1);
        _os.Write(lYYId, 2);
        _os.Write(lUid, 3);
        _os.Write(sNickName, 4, true);
        _os.Write(sMsgText, 5, true);
        _os.Write(iResend, 6);
        _os.Write(sSenderTel, 7, true);
        _os.Write(sSenderName, 8, true);
        _os.Write(sGuildName, 9, true);
        _os.Write(lShortGuildId, 10);
        _os.Write(sZenterixId, 11, true);
    }

    /// <summary>
    /// Reads tags 0 to 11 in ascending order, matching WriteTo. Every tag is optional (false), and
    /// each property's current value is passed in and reassigned, so a new instance keeps zero or
    /// an empty string for any tag the stream lacks.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lGuildId = _is.Read(lGuildId, 0, false);
        lInviteTime = _is.Read(lInviteTime, 1, false);
        lYYId = _is.Read(lYYId, 2, false);
        lUid = _is.Read(lUid, 3, false);
        sNickName = _is.Read(sNickName, 4, false);
        sMsgText = _is.Read(sMsgText, 5, false);
        iResend = _is.Read(iResend, 6, false);
        sSenderTel = _is.Read(sSenderTel, 7, false);
        sSenderName = _is.Read(sSenderName, 8, false);
        sGuildName = _is.Read(sGuildName, 9, false);
        lShortGuildId = _is.Read(lShortGuildId, 10, false);
        sZenterixId = _is.Read(sZenterixId, 11, false);
    }

    /// <summary>
    /// Dumps all twelve properties with their names at the given indent level.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(lGuildId, "lGuildId");
        jceDisplayer.Display(lInviteTime, "lInviteTime");
        jceDisplayer.Display(lYYId, "lYYId");
        jceDisplayer.Display(lUid, "lUid");
        jceDisplayer.Display(sNickName, "sNickName");
        jceDisplayer.Display(sMsgText, "sMsgText");
        jceDisplayer.Display(iResend, "iResend");
        jceDisplayer.Display(sSenderTel, "sSenderTel");
        jceDisplayer.Display(sSenderName, "sSenderName");
        jceDisplayer.Display(sGuildName, "sGuildName");
        jceDisplayer.Display(lShortGuildId, "lShortGuildId");
        jceDisplayer.Display(sZenterixId, "sZenterixId");
    }
}
