/*
 * Defines Jce message structures: each class extends JceStruct and overrides three methods.
 * WriteTo puts every field into a JceOutputStream under a fixed numeric tag. ReadFrom takes the
 * fields back from a JceInputStream by the same tags. Display prints them as labelled text through
 * JceDisplayer. Some structures nest others: ProcessParam and StartProcessParam hold
 * WndHandleParam, VideoStreamParam and VolumeParam, and UsersVolume holds a list of
 * UserStreamVolume. Those members go through the same Write and Read calls as the scalar fields.
 * Instances share no state, so a sender and a reader only need to agree on each tag's number and
 * type.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ModulePlayerInterface
{
/// <summary>
/// Carries a single int under tag 0. Its wire form is the same as VolumeParam's, so only the
/// context of the message tells the two apart.
/// </summary>
public sealed class PlayerInitState : JceStruct
{
    /// <summary>
    /// Starts at 0, so a freshly constructed instance serializes a state of 0 unless the caller
    /// sets one.
    /// </summary>
    private int _iState  = 0;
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

    /// <summary>
    /// The tag is the identity of the field on the wire. Renumbering it breaks compatibility with
    /// any peer that still uses 0, and a new field needs an unused tag.
    /// </summary>
    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(iState, 0);
    }

    /// <summary>
    /// The current value is passed as the type hint and, because the required flag is false, as the
    /// result kept when tag 0 is missing from the stream. The cast back to int matches the type
    /// that was written.
    /// </summary>
    override public void ReadFrom(JceInputStream _is) 
    {
        iState = (int)_is.Read(iState, 0, false);
    }

    /// <summary>
    /// The label string is independent of the property name, so a renamed property still prints the
    /// old label until this literal is changed too.
    /// </summary>
    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iState, "iState");
    }

}

/// <summary>
/// Pairs an int status with a raw byte list. The layout of param is not interpreted here; callers
/// decide what the bytes mean.
/// </summary>
public sealed class PlayerStatus : JceStruct
{
    public int status { get; set; }

    public List<byte> param { get; set; }

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(status, 0);
        _os.Write(param, 1);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        status = (int)_is.Read(status, 0, false);
        // param starts null as an auto-property, so that null is the value handed to Read as the
        // prototype for tag 1.
        param = (List<byte>)_is.Read(param, 1, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(status, "status");
        _ds.Display(param, "param");
    }

}

/// <summary>
/// Uses the same tags and types as PlayerStatus (int at 0, byte list at 1). Bytes written by either
/// class therefore decode into the other, and only the surrounding message decides which one is
/// meant.
/// </summary>
public sealed class PlayVideoSetStatus : JceStruct
{
    public int status { get; set; }

    public List<byte> param { get; set; }

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(status, 0);
        _os.Write(param, 1);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        status = (int)_is.Read(status, 0, false);
        param = (List<byte>)_is.Read(param, 1, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(status, "status");
        _ds.Display(param, "param");
    }

}

/// <summary>
/// Bundles a window description and a video stream description. Here stream sits at tag 1, whereas
/// StartProcessParam puts it at tag 2, so tag numbers are not shared across these structs.
/// </summary>
public sealed class ProcessParam : JceStruct
{
    public WndHandleParam wnd { get; set; }

    public VideoStreamParam stream { get; set; }

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(wnd, 0);
        _os.Write(stream, 1);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        wnd = (WndHandleParam)_is.Read(wnd, 0, false);
        stream = (VideoStreamParam)_is.Read(stream, 1, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(wnd, "wnd");
        _ds.Display(stream, "stream");
    }

}

/// <summary>
/// Combines a 64-bit lUri with an opaque byte payload. Reading casts tag 0 to long, so a sender
/// must write it as a long-compatible integer.
/// </summary>
public sealed class SecBusiness : JceStruct
{
    private long _lUri  = 0L;
    public long lUri
    {
        get
        {
            return _lUri;
        }

        set
        {
            _lUri = value;
        }
    }

    public List<byte> vData { get; set; }

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(lUri, 0);
        _os.Write(vData, 1);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        lUri = (long)_is.Read(lUri, 0, false);
        vData = (List<byte>)_is.Read(vData, 1, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUri, "lUri");
        _ds.Display(vData, "vData");
    }

}

/// <summary>
/// Extends the ProcessParam fields with volume, longPath and pipeName. It renumbers them: wnd 0,
/// volume 1, stream 2, longPath 3, pipeName 4.
/// </summary>
public sealed class StartProcessParam : JceStruct
{
    /// <summary>
    /// Both strings start as empty rather than null. A struct whose caller never sets them still
    /// writes tags 3 and 4, each with an empty string.
    /// </summary>
    private string _longPath  = "";
    private string _pipeName  = "";
    public WndHandleParam wnd { get; set; }

    public VolumeParam volume { get; set; }

    public VideoStreamParam stream { get; set; }

    public string longPath
    {
        get
        {
            return _longPath;
        }

        set
        {
            _longPath = value;
        }
    }

    public string pipeName
    {
        get
        {
            return _pipeName;
        }

        set
        {
            _pipeName = value;
        }
    }

    /// <summary>
    /// Writes go in ascending tag order. ReadFrom reads in that same order, so a new field should
    /// get the next tag at the end of both methods.
    /// </summary>
    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(wnd, 0);
        _os.Write(volume, 1);
        _os.Write(stream, 2);
        _os.Write(longPath, 3);
        _os.Write(pipeName, 4);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        wnd = (WndHandleParam)_is.Read(wnd, 0, false);
        volume = (VolumeParam)_is.Read(volume, 1, false);
        stream = (VideoStreamParam)_is.Read(stream, 2, false);
        longPath = (string)_is.Read(longPath, 3, false);
        pipeName = (string)_is.Read(pipeName, 4, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(wnd, "wnd");
        _ds.Display(volume, "volume");
        _ds.Display(stream, "stream");
        _ds.Display(longPath, "longPath");
        _ds.Display(pipeName, "pipeName");
    }

}

/// <summary>
/// Per-user volume entry, used as the element type of UsersVolume.vVolumes. Its fields are a 64-bit
/// id at tag 0, an int volume at 1 and a bool at 2.
/// </summary>
public sealed class UserStreamVolume : JceStruct
{
    private long _lUid  = 0L;
    private int _iVolume  = 0;
    /// <summary>
    /// Unlike the other scalars, this defaults to true. If tag 2 is absent when reading, the
    /// current value of true is what Read falls back to. For example, an entry with lUid 5 and
    /// iVolume 80 that never set bIsActive writes true at tag 2.
    /// </summary>
    private bool _bIsActive  = true;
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

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(lUid, 0);
        _os.Write(iVolume, 1);
        _os.Write(bIsActive, 2);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        lUid = (long)_is.Read(lUid, 0, false);
        iVolume = (int)_is.Read(iVolume, 1, false);
        bIsActive = (bool)_is.Read(bIsActive, 2, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lUid, "lUid");
        _ds.Display(iVolume, "iVolume");
        _ds.Display(bIsActive, "bIsActive");
    }

}

/// <summary>
/// Wraps a list of UserStreamVolume at tag 0. Each element is serialized with its own tags 0 to 2
/// inside the list.
/// </summary>
public sealed class UsersVolume : JceStruct
{
    public List<UserStreamVolume> vVolumes { get; set; }

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(vVolumes, 0);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        vVolumes = (List<UserStreamVolume>)_is.Read(vVolumes, 0, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(vVolumes, "vVolumes");
    }

}

/// <summary>
/// Volume as a single int at tag 0. It is embedded as StartProcessParam.volume at tag 1 there.
/// </summary>
public sealed class VolumeParam : JceStruct
{
    private int _iVolume  = 0;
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

    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(iVolume, 0);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        iVolume = (int)_is.Read(iVolume, 0, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iVolume, "iVolume");
    }

}

/// <summary>
/// Five ints at tags 0 to 4. The window handle is held as a 32-bit int here, so a sender's value
/// must fit that range.
/// </summary>
public sealed class WndHandleParam : JceStruct
{
    private int _hWnd  = 0;
    private int _x  = 0;
    private int _y  = 0;
    private int _w  = 0;
    private int _h  = 0;
    public int hWnd
    {
        get
        {
            return _hWnd;
        }

        set
        {
            _hWnd = value;
        }
    }

    public int x
    {
        get
        {
            return _x;
        }

        set
        {
            _x = value;
        }
    }

    public int y
    {
        get
        {
            return _y;
        }

        set
        {
            _y = value;
        }
    }

    public int w
    {
        get
        {
            return _w;
        }

        set
        {
            _w = value;
        }
    }

    public int h
    {
        get
        {
            return _h;
        }

        set
        {
            _h = value;
        }
    }

    /// <summary>
    /// The order hWnd, x, y, w, h fixes tags 0 to 4. ReadFrom below must keep the same mapping or
    /// the coordinates will be swapped on decode.
    /// </summary>
    override public void WriteTo(JceOutputStream _os) 
    {
        _os.Write(hWnd, 0);
        _os.Write(x, 1);
        _os.Write(y, 2);
        _os.Write(w, 3);
        _os.Write(h, 4);
    }

    override public void ReadFrom(JceInputStream _is) 
    {
        hWnd = (int)_is.Read(hWnd, 0, false);
        x = (int)_is.Read(x, 1, false);
        y = (int)_is.Read(y, 2, false);
        w = (int)_is.Read(w, 3, false);
        h = (int)_is.Read(h, 4, false);
    }

    override public void Display(StringBuilder _os, int _level) 
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(hWnd, "hWnd");
        _ds.Display(x, "x");
        _ds.Display(y, "y");
        _ds.Display(w, "w");
        _ds.Display(h, "h");
    }

}
};
