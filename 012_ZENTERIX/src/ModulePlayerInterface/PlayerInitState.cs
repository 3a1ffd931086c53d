/*
 * Wraps one integer state at tag 0 so that it can be written to a Jce stream, read back from one
 * and printed by Display.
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
public sealed class PlayerInitState : JceStruct
{
    public int iState
    {
        get
        {
            return _iState;
        }
        set
        {
            _iState = value;
        }
    }
    private int _iState = 0;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iState, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Read receives the current iState, which is 0 on a new instance, and its result replaces
        // the field.
        iState = _is.Read(iState, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iState, "iState");
    }
}
