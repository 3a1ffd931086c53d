using System.Text;
using Wup.Jce;

namespace ZENTERIX;

/// <summary>
/// Dispatch state for an order in a room: the invitation, master counts, times, a version, a stop
/// flag, a message and the skill.
/// </summary>
public sealed class AccompanyRoomDispatchOrderNotice : JceStruct
{
    /// <summary>
    /// Fields hold only what was set or read; nothing in this class computes or links them.
    /// </summary>
    public AccompanyRoomDispatchOrderNotice()
    {
    }

    /// <summary>
    /// The int and long fields start at 0 and the message string starts empty; tInvitation and
    /// tSkill start null.
    /// </summary>
    private long _lPid;
    private int _iAllMasterCount;
    private int _iInvitedMasterCount;
    private int _iLastSendInvitationTime;
    private int _iVersion;
    private int _iTimestamp;
    private int _iStop;
    private int _iPublishTime;
    private string _sMesasage = "";
    private int _iEscapedSeconds;

    public long lPid {
        get => _lPid;
        set => this._lPid = value;
    }

    public OrderInvitationInfo tInvitation { get; set; }

    public int iAllMasterCount {
        get => _iAllMasterCount;
        set => this._iAllMasterCount = value;
    }

    public int iInvitedMasterCount {
        get => _iInvitedMasterCount;
        set => this._iInvitedMasterCount = value;
    }

    /// <summary>
    /// iLastSendInvitationTime, iTimestamp and iPublishTime are separate int fields, each with its
    /// own tag.
    /// </summary>
    public int iLastSendInvitationTime {
        get => _iLastSendInvitationTime;
        set => this._iLastSendInvitationTime = value;
    }

    public int iVersion {
        get => _iVersion;
        set => this._iVersion = value;
    }

    public int iTimestamp {
        get => _iTimestamp;
        set => this._iTimestamp = value;
    }

    /// <summary>
    /// iStop is an int, not a bool, so it travels as an int at tag 8.
    /// </summary>
    public int iStop {
        get => _iStop;
        set => this._iStop = value;
    }

    public int iPublishTime {
        get => _iPublishTime;
        set => this._iPublishTime = value;
    }

    public string sMesasage {
        get => _sMesasage;
        set => this._sMesasage = value;
    }

    public int iEscapedSeconds {
        get => _iEscapedSeconds;
        set => this._iEscapedSeconds = value;
    }

    public AccompanySkillProfile tSkill { get; set; }

    /// <summary>
    /// Both nested structs go through the JceStruct overload of Write.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
        _os.Write(lPid, 0);
        _os.Write((JceStruct)tInvitation, 1);
        // Tag 2 is not used in this struct, so the tags skip from 1 to 3; ReadFrom reads the same
        // tags.
        _os.Write(iAllMasterCount, 3);
        _os.Write(iInvitedMasterCount, 4);
        _os.Write(iLastSendInvitationTime, 5);
        _os.Write(iVersion, 6);
        _os.Write(iTimestamp, 7);
        _os.Write(iStop, 8);
        _os.Write(iPublishTime, 9);
        // sMesasage is written with an extra true argument, like the other strings in these
        // structs.
        _os.Write(sMesasage, 10, true);
        _os.Write(iEscapedSeconds, 11);
        _os.Write((JceStruct)tSkill, 12);
    }

    /// <summary>
    /// Reads run forward and are not required, so a field whose tag is absent keeps its current
    /// value.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
        this.lPid = _is.Read(this.lPid, 0, false);
        this.tInvitation = (OrderInvitationInfo)_is.Read(this.tInvitation, 1, false);
        this.iAllMasterCount = _is.Read(this.iAllMasterCount, 3, false);
        this.iInvitedMasterCount = _is.Read(this.iInvitedMasterCount, 4, false);
        this.iLastSendInvitationTime = _is.Read(this.iLastSendInvitationTime, 5, false);
        this.iVersion = _is.Read(this.iVersion, 6, false);
        this.iTimestamp = _is.Read(this.iTimestamp, 7, false);
        this.iStop = _is.Read(this.iStop, 8, false);
        this.iPublishTime = _is.Read(this.iPublishTime, 9, false);
        this.sMesasage = _is.Read(this.sMesasage, 10, false);
        this.iEscapedSeconds = _is.Read(this.iEscapedSeconds, 11, false);
        // tSkill is read at tag 12 and cast back to AccompanySkillProfile, the last field in the
        // wire order.
        this.tSkill = (AccompanySkillProfile)_is.Read(this.tSkill, 12, false);
    }

    /// <summary>
    /// Display prints the fields in tag order with labels that match the property names.
    /// </summary>
    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.lPid, "lPid");
        _ds.Display(this.tInvitation, "tInvitation");
        _ds.Display(this.iAllMasterCount, "iAllMasterCount");
        _ds.Display(this.iInvitedMasterCount, "iInvitedMasterCount");
        _ds.Display(this.iLastSendInvitationTime, "iLastSendInvitationTime");
        _ds.Display(this.iVersion, "iVersion");
        _ds.Display(this.iTimestamp, "iTimestamp");
        _ds.Display(this.iStop, "iStop");
        _ds.Display(this.iPublishTime, "iPublishTime");
        _ds.Display(this.sMesasage, "sMesasage");
        _ds.Display(this.iEscapedSeconds, "iEscapedSeconds");
        _ds.Display(this.tSkill, "tSkill");
    }
}
