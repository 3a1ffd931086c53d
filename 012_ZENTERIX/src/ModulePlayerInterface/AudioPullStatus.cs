/*
 * Holds a state code, a user id and a stream name, and moves them between an object and the tagged
 * Jce binary form. WriteTo and ReadFrom pair each field with the same numeric tag (iState 0, lUid
 * 1, sStreamName 2), so the two methods must change together. Display prints the same three fields
 * as labeled text.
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
public sealed class AudioPullStatus : JceStruct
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
    
    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }
    private long _lUid = 0;
    
    public string sStreamName
    {
        get
        {
            return _sStreamName;
        }
        set
        {
            _sStreamName = value;
        }
    }
    /// <summary>
    /// The empty-string default gives WriteTo a string to emit at tag 2 even when nothing has set
    /// sStreamName.
    /// </summary>
    private string _sStreamName = "";
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iState, 0);
        
        _os.Write(this.lUid, 1);
        
        _os.Write(this.sStreamName, 2, true);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Each Read call receives the field's current value, and its result is stored back. Every
        // tag here is read with false as the last argument.
        iState = _is.Read(iState, 0, false);
        
        lUid = _is.Read(lUid, 1, false);
        
        sStreamName = _is.Read(sStreamName, 2, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iState, "iState");
        _ds.Display(lUid, "lUid");
        _ds.Display(sStreamName, "sStreamName");
    }
}
