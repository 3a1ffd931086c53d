/*
 * Carries an integer status at tag 0 and a byte list at tag 1, in the same shape as the two
 * set-status structs.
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
public sealed class PlayerStatus : JceStruct
{
    public int status
    {
        get;
        set;
    } = 0;
    
    /// <summary>
    /// Null on a new instance; assign a list before relying on it or before writing.
    /// </summary>
    public List<byte> param
    {
        get;
        set;
    } = null!;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.status, 0);
        
        _os.Write(this.param, 1);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        status = _is.Read(status, 0, false);
        
        // Tag 1 is read last, matching the order used in WriteTo.
        param = _is.Read(param, 1, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(status, "status");
        _ds.Display(param, "param");
    }
}
