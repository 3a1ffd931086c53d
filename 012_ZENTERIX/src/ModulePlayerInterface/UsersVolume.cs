/*
 * Wraps a list of UserStreamVolume entries at tag 0 for Jce serialization and display.
 */
namespace ModulePlayerInterface;

#nullable enable
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see Player.jce
/// </summary>
[Serializable]
public sealed class UsersVolume : JceStruct
{
    /// <summary>
    /// The list is null on a new instance despite its non-nullable type, so it must be assigned
    /// before it is used.
    /// </summary>
    public List<UserStreamVolume> vVolumes
    {
        get;
        set;
    } = null!;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.vVolumes, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        vVolumes = _is.Read(vVolumes, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(vVolumes, "vVolumes");
    }
}
