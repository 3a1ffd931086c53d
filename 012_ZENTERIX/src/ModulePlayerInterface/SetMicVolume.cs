/*
 * Carries one integer volume at tag 0 for Jce serialization and display. Nothing in this type
 * checks the volume's range, so any int value passes through.
 */
namespace ModulePlayerInterface;

#nullable enable
using System;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see Player.jce
/// </summary>
[Serializable]
public sealed class SetMicVolume : JceStruct
{
    public int volume
    {
        get
        {
            return _volume;
        }
        set
        {
            _volume = value;
        }
    }
    /// <summary>
    /// Starts at 0, and WriteTo emits 0 at tag 0 when no volume has been set.
    /// </summary>
    private int _volume = 0;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.volume, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Reads tag 0, replacing the volume with whatever Read returns.
        volume = _is.Read(volume, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(volume, "volume");
    }
}
