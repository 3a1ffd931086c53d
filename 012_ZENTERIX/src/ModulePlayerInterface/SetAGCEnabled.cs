/*
 * Holds one boolean enable flag at tag 0 that WriteTo emits, ReadFrom restores and Display prints.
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
public sealed class SetAGCEnabled : JceStruct
{
    public bool enable
    {
        get
        {
            return _enable;
        }
        set
        {
            _enable = value;
        }
    }
    /// <summary>
    /// Starts true, so a freshly created instance writes true unless a caller clears it.
    /// </summary>
    private bool _enable = true;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.enable, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Tag 0 is read with false as the last argument, and the result overwrites the default.
        enable = _is.Read(enable, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(enable, "enable");
    }
}
