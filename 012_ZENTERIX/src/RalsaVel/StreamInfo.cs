/*
 * Describes one stream as six tagged Jce fields: a user id, a presenter user id, a stream name, a
 * nickname, and mute and pusher flags. MoreStreamsInfo collects these in a list. WriteTo, ReadFrom
 * and Display each walk the fields in tag order 0 to 5, which differs from the order the
 * properties are declared in.
 */
namespace RalsaVel;

#nullable enable
using System;
using System.Text;
using Wup.Jce;

/// <summary>
/// Generated from @see MoreStreamsInfo.jce
/// </summary>
[Serializable]
public sealed class StreamInfo : JceStruct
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
    
    /// <summary>
    /// Declared second but serialized at tag 5. The wire position comes from the tag argument in
    /// WriteTo and ReadFrom, not from where the property sits in the class.
    /// </summary>
    public long lPresenterUid
    {
        get
        {
            return _lPresenterUid;
        }
        set
        {
            _lPresenterUid = value;
        }
    }
    private long _lPresenterUid = 0;
    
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
    private string _sStreamName = "";
    
    public string sNick
    {
        get
        {
            return _sNick;
        }
        set
        {
            _sNick = value;
        }
    }
    private string _sNick = "";
    
    public bool bMute
    {
        get
        {
            return _bMute;
        }
        set
        {
            _bMute = value;
        }
    }
    /// <summary>
    /// Both flags default to false, so a fresh entry is unmuted and not a pusher.
    /// AudioStreamParam's isPusher, by contrast, starts true.
    /// </summary>
    private bool _bMute = false;
    
    public bool bIsPusher
    {
        get
        {
            return _bIsPusher;
        }
        set
        {
            _bIsPusher = value;
        }
    }
    private bool _bIsPusher = false;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        
        // The stream name at tag 1 and the nickname at tag 2 come from the two string members,
        // each written with the extra true argument.
        _os.Write(this.sStreamName, 1, true);
        
        _os.Write(this.sNick, 2, true);
        
        _os.Write(this.bMute, 3);
        
        _os.Write(this.bIsPusher, 4);
        
        // lPresenterUid goes last, at tag 5. Moving it to another tag without also changing
        // ReadFrom would read it into the wrong property.
        _os.Write(this.lPresenterUid, 5);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        lUid = _is.Read(lUid, 0, false);
        
        sStreamName = _is.Read(sStreamName, 1, false);
        
        sNick = _is.Read(sNick, 2, false);
        
        bMute = _is.Read(bMute, 3, false);
        
        bIsPusher = _is.Read(bIsPusher, 4, false);
        
        // Matches tag 5 in WriteTo, so the value written last is also read last.
        lPresenterUid = _is.Read(lPresenterUid, 5, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(sStreamName, "sStreamName");
        _ds.Display(sNick, "sNick");
        _ds.Display(bMute, "bMute");
        _ds.Display(bIsPusher, "bIsPusher");
        _ds.Display(lPresenterUid, "lPresenterUid");
    }
}
