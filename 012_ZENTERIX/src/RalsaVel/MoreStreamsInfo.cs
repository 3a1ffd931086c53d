/*
 * Wraps a list of StreamInfo entries at tag 0 so the list can be written, read back and displayed.
 */
namespace RalsaVel;

#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see MoreStreamsInfo.jce
/// </summary>
[Serializable]
public sealed class MoreStreamsInfo : JceStruct
{
    /// <summary>
    /// null! leaves the list null until it is assigned or ReadFrom stores what Read returns.
    /// </summary>
    public List<StreamInfo> vStreamsInfo
    {
        get;
        set;
    } = null!;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.vStreamsInfo, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // The whole list is read from the single tag 0.
        vStreamsInfo = _is.Read(vStreamsInfo, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(vStreamsInfo, "vStreamsInfo");
    }
}
