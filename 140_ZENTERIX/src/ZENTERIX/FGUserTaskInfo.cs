/*
 * Carries one task's text, goal, progress, state and a string-to-string context map, and converts
 * it to and from JCE tagged binary. WriteTo puts the eleven fields under tags 0 to 10, ReadFrom
 * restores them by those tags, and Display lists them by name. A tag must never change on only one
 * side, or values would be read into the wrong field.
 */
namespace ZENTERIX;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;


public sealed class FGUserTaskInfo : JceStruct
{
    private int _iTaskId = default(int);
    private int _iTaskType = default(int);
    private string _sTitle = "";
    private string _sDesc = "";
    private string _sButtonText = "";
    private string _sJumpUrl = "";
    /// <summary>
    /// lGoal and lProgress are 64-bit, unlike the int fields, and are written under tags 6 and 7.
    /// </summary>
    private long _lGoal = default(long);
    private long _lProgress = default(long);
    private int _iState = default(int);
    private string _sIconUrl = "";
    public int iTaskId { get => _iTaskId; set => _iTaskId = value; }
    public int iTaskType { get => _iTaskType; set => _iTaskType = value; }
    public string sTitle { get => _sTitle; set => _sTitle = value; }
    public string sDesc { get => _sDesc; set => _sDesc = value; }
    public string sButtonText { get => _sButtonText; set => _sButtonText = value; }
    public string sJumpUrl { get => _sJumpUrl; set => _sJumpUrl = value; }
    public long lGoal { get => _lGoal; set => _lGoal = value; }
    public long lProgress { get => _lProgress; set => _lProgress = value; }
    public int iState { get => _iState; set => _iState = value; }
    public string sIconUrl { get => _sIconUrl; set => _sIconUrl = value; }
    /// <summary>
    /// mpContext has no backing field or initializer, so it is null until it is assigned or read
    /// from tag 10.
    /// </summary>
    public Dictionary<string, string> mpContext { get; set; }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iTaskId, 0);
        _os.Write(iTaskType, 1);
        _os.Write(sTitle, 2, true);
        _os.Write(sDesc, 3, true);
        _os.Write(sButtonText, 4, true);
        _os.Write(sJumpUrl, 5, true);
        _os.Write(lGoal, 6);
        _os.Write(lProgress, 7);
        _os.Write(iState, 8);
        _os.Write(sIconUrl, 9, true);
        // The map is cast to IDictionary so that the map overload of Write is chosen.
        _os.Write((System.Collections.IDictionary) mpContext, 10);
    }
    public override void ReadFrom(JceInputStream _is)
    {
        // Each Read is given the current value and marked not required, so a tag missing from the
        // input keeps the value the object already held; a fresh object therefore gets 0, empty
        // text or null.
        iTaskId = _is.Read(iTaskId, 0, false);
        iTaskType = _is.Read(iTaskType, 1, false);
        sTitle = _is.Read(sTitle, 2, false);
        sDesc = _is.Read(sDesc, 3, false);
        sButtonText = _is.Read(sButtonText, 4, false);
        sJumpUrl = _is.Read(sJumpUrl, 5, false);
        lGoal = _is.Read(lGoal, 6, false);
        lProgress = _is.Read(lProgress, 7, false);
        iState = _is.Read(iState, 8, false);
        sIconUrl = _is.Read(sIconUrl, 9, false);
        mpContext = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(mpContext, 10, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iTaskId, "iTaskId");
        _ds.Display(iTaskType, "iTaskType");
        _ds.Display(sTitle, "sTitle");
        _ds.Display(sDesc, "sDesc");
        _ds.Display(sButtonText, "sButtonText");
        _ds.Display(sJumpUrl, "sJumpUrl");
        _ds.Display(lGoal, "lGoal");
        _ds.Display(lProgress, "lProgress");
        _ds.Display(iState, "iState");
        _ds.Display(sIconUrl, "sIconUrl");
        _ds.Display<string, string>(mpContext, "mpContext");
    }
}
