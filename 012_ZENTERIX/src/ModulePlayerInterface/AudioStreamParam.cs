/*
 * Describes one audio stream entry as four tagged Jce fields: user id at 0, stream name at 1, a
 * pusher flag at 2 and a nickname at 3. AudioStreams carries a list of these entries, so changing
 * a tag here changes the layout of every AudioStreams payload too.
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
public sealed class AudioStreamParam : JceStruct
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
    
    public bool isPusher
    {
        get
        {
            return _isPusher;
        }
        set
        {
            _isPusher = value;
        }
    }
    /// <summary>
    /// Defaults to true, so a new entry counts as a pusher until it is set otherwise. ReadFrom also
    /// hands this true to Read as the starting value.
    /// </summary>
    private bool _isPusher = true;
    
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
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.lUid, 0);
        
        // Both string fields, here and at tag 3, are written with an extra true argument that the
        // long and bool writes do not pass.
        _os.Write(this.sStreamName, 1, true);
        
        _os.Write(this.isPusher, 2);
        
        _os.Write(this.sNick, 3, true);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Reads the tags in the same 0-to-3 order that WriteTo writes them.
        lUid = _is.Read(lUid, 0, false);
        
        sStreamName = _is.Read(sStreamName, 1, false);
        
        isPusher = _is.Read(isPusher, 2, false);
        
        sNick = _is.Read(sNick, 3, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(sStreamName, "sStreamName");
        _ds.Display(isPusher, "isPusher");
        _ds.Display(sNick, "sNick");
    }
}
