/*
 * Carries a single integer code at tag 0, which WriteTo writes, ReadFrom reads back and Display
 * prints.
 */
namespace RalsaVel;

#nullable enable
using System;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see DefaultStruct.jce
/// </summary>
[Serializable]
public sealed class DefaultStruct : JceStruct
{
    public int iCode
    {
        get
        {
            return _iCode;
        }
        set
        {
            _iCode = value;
        }
    }
    /// <summary>
    /// 0 on a new instance, which is also the starting value handed to Read for tag 0.
    /// </summary>
    private int _iCode = 0;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iCode, 0);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // The result of Read replaces iCode outright.
        iCode = _is.Read(iCode, 0, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iCode, "iCode");
    }
}
