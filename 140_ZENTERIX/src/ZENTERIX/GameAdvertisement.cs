/*
 * Holds one game advertisement record (links, several logo addresses, status and jump settings,
 * ids and a nested JumpChans) and converts it to and from JCE tagged binary. WriteTo emits the
 * eighteen fields under tags 0 to 17, and ReadFrom reads them back by the same tags without
 * requiring any of them. Display prints each field by name. A new field must be added to all three
 * methods with an unused tag.
 */
namespace ZENTERIX;
using System.Text;
using Wup.Jce;


public sealed class GameAdvertisement : JceStruct
{
    /// <summary>
    /// All string fields start as empty text and the numeric ones at zero, so a newly built
    /// advertisement writes defaults rather than null strings; only tJump starts null.
    /// </summary>
    private string _sGameUrl = "";
    private string _sPCLogoUrl = "";
    private int _iPCLogoHeight = default(int);
    private string _sGameAdName = "";
    private int _iStatus = default(int);
    private string _sWebLogoUrl = "";
    /// <summary>
    /// lID (tag 6) and lPid (tag 14) are 64-bit, so their Read calls pick the long overload from
    /// the type of the fallback value passed in.
    /// </summary>
    private long _lID = default(long);
    private string _sActivityName = "";
    private string _sAppLogoUrl = "";
    private string _sColorLogoUrl = "";
    private string _sAlonePCLogoUrl = "";
    private int _iJumpType = default(int);
    private int _iClickVanish = default(int);
    private long _lPid = default(long);
    private string _sAssistantLogoUrl = "";
    private string _sMobileGameLogoUrl = "";
    private string _sPcWebGameUrl = "";
    public string sGameUrl { get => _sGameUrl; set => _sGameUrl = value; }
    public string sPCLogoUrl { get => _sPCLogoUrl; set => _sPCLogoUrl = value; }
    public int iPCLogoHeight { get => _iPCLogoHeight; set => _iPCLogoHeight = value; }
    public string sGameAdName { get => _sGameAdName; set => _sGameAdName = value; }
    public int iStatus { get => _iStatus; set => _iStatus = value; }
    public string sWebLogoUrl { get => _sWebLogoUrl; set => _sWebLogoUrl = value; }
    public long lID { get => _lID; set => _lID = value; }
    public string sActivityName { get => _sActivityName; set => _sActivityName = value; }
    public string sAppLogoUrl { get => _sAppLogoUrl; set => _sAppLogoUrl = value; }
    public string sColorLogoUrl { get => _sColorLogoUrl; set => _sColorLogoUrl = value; }
    public string sAlonePCLogoUrl { get => _sAlonePCLogoUrl; set => _sAlonePCLogoUrl = value; }
    public int iJumpType { get => _iJumpType; set => _iJumpType = value; }
    public int iClickVanish { get => _iClickVanish; set => _iClickVanish = value; }
    /// <summary>
    /// tJump is an auto-property with no initializer, so it is null until it is set or read from
    /// tag 13.
    /// </summary>
    public JumpChans tJump { get; set; }
    public long lPid { get => _lPid; set => _lPid = value; }
    public string sAssistantLogoUrl { get => _sAssistantLogoUrl; set => _sAssistantLogoUrl = value; }
    public string sMobileGameLogoUrl { get => _sMobileGameLogoUrl; set => _sMobileGameLogoUrl = value; }
    public string sPcWebGameUrl { get => _sPcWebGameUrl; set => _sPcWebGameUrl = value; }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sGameUrl, 0, true);
        _os.Write(sPCLogoUrl, 1, true);
        _os.Write(iPCLogoHeight, 2);
        _os.Write(sGameAdName, 3, true);
        _os.Write(iStatus, 4);
        _os.Write(sWebLogoUrl, 5, true);
        _os.Write(lID, 6);
        _os.Write(sActivityName, 7, true);
        _os.Write(sAppLogoUrl, 8, true);
        _os.Write(sColorLogoUrl, 9, true);
        _os.Write(sAlonePCLogoUrl, 10, true);
        _os.Write(iJumpType, 11);
        _os.Write(iClickVanish, 12);
        // The cast to JceStruct selects the nested-struct overload, so JumpChans is written as an
        // embedded struct under tag 13.
        _os.Write((JceStruct) tJump, 13);
        _os.Write(lPid, 14);
        _os.Write(sAssistantLogoUrl, 15, true);
        _os.Write(sMobileGameLogoUrl, 16, true);
        _os.Write(sPcWebGameUrl, 17, true);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        // Each field is read by the tag it was written with and gets its current value as the
        // fallback, and the false flag makes it optional. For example, a message lacking tags 15
        // to 17 leaves sAssistantLogoUrl, sMobileGameLogoUrl and sPcWebGameUrl unchanged.
        sGameUrl = _is.Read(sGameUrl, 0, false);
        sPCLogoUrl = _is.Read(sPCLogoUrl, 1, false);
        iPCLogoHeight = _is.Read(iPCLogoHeight, 2, false);
        sGameAdName = _is.Read(sGameAdName, 3, false);
        iStatus = _is.Read(iStatus, 4, false);
        sWebLogoUrl = _is.Read(sWebLogoUrl, 5, false);
        lID = _is.Read(lID, 6, false);
        sActivityName = _is.Read(sActivityName, 7, false);
        sAppLogoUrl = _is.Read(sAppLogoUrl, 8, false);
        sColorLogoUrl = _is.Read(sColorLogoUrl, 9, false);
        sAlonePCLogoUrl = _is.Read(sAlonePCLogoUrl, 10, false);
        iJumpType = _is.Read(iJumpType, 11, false);
        iClickVanish = _is.Read(iClickVanish, 12, false);
        // The nested JumpChans is read through the generic Read and cast back, with the existing
        // tJump, possibly null, passed as its fallback.
        tJump = (JumpChans) _is.Read<JumpChans>(tJump, 13, false);
        lPid = _is.Read(lPid, 14, false);
        sAssistantLogoUrl = _is.Read(sAssistantLogoUrl, 15, false);
        sMobileGameLogoUrl = _is.Read(sMobileGameLogoUrl, 16, false);
        sPcWebGameUrl = _is.Read(sPcWebGameUrl, 17, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        // JceDisplayer appends to the caller's StringBuilder at the given level, showing fields in
        // tag order, with tJump routed to the generic overload for nested structs.
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(sGameUrl, "sGameUrl");
        _ds.Display(sPCLogoUrl, "sPCLogoUrl");
        _ds.Display(iPCLogoHeight, "iPCLogoHeight");
        _ds.Display(sGameAdName, "sGameAdName");
        _ds.Display(iStatus, "iStatus");
        _ds.Display(sWebLogoUrl, "sWebLogoUrl");
        _ds.Display(lID, "lID");
        _ds.Display(sActivityName, "sActivityName");
        _ds.Display(sAppLogoUrl, "sAppLogoUrl");
        _ds.Display(sColorLogoUrl, "sColorLogoUrl");
        _ds.Display(sAlonePCLogoUrl, "sAlonePCLogoUrl");
        _ds.Display(iJumpType, "iJumpType");
        _ds.Display(iClickVanish, "iClickVanish");
        _ds.Display<JumpChans>(tJump, "tJump");
        _ds.Display(lPid, "lPid");
        _ds.Display(sAssistantLogoUrl, "sAssistantLogoUrl");
        _ds.Display(sMobileGameLogoUrl, "sMobileGameLogoUrl");
        _ds.Display(sPcWebGameUrl, "sPcWebGameUrl");
    }
}
