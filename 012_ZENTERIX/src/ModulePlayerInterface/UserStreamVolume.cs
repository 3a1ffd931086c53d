/*
 * Pairs a user id at tag 0 with an integer volume at tag 1 and an active flag at tag 2.
 * UsersVolume holds a list of these entries.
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
public sealed class UserStreamVolume : JceStruct
{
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
    
    public int iVolume
    {
        get
        {
            return _iVolume;
        }
        set
        {
            _iVolume = value;
        }
    }
    /// <summary>
    /// The volume starts at 0 and is passed through as-is; nothing in this type clamps it to a
    /// range.
    /// </summary>
    private int _iVolume = 0;
    
    public bool bIsActive
    {
        get
        {
            return _bIsActive;
        }
        set
        {
            _bIsActive = value;
        }
    }
    /// <summary>
    /// Defaults to true, so an entry built without setting the flag is written as active.
    /// </summary>
    private bool _bIsActive = true;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        
        _os.Write(this.iVolume, 1);
        
        _os.Write(this.bIsActive, 2);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // The tags are read in the 0, 1, 2 order that WriteTo uses, each starting from the field's
        // current value.
        lUid = _is.Read(lUid, 0, false);
        
        iVolume = _is.Read(iVolume, 1, false);
        
        bIsActive = _is.Read(bIsActive, 2, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(iVolume, "iVolume");
        _ds.Display(bIsActive, "bIsActive");
    }
}
