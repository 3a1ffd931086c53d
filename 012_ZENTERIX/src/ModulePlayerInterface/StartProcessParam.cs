/*
 * Bundles window, volume and video-stream structs, an AudioStreams group, path and pipe-name
 * strings, a user id, a flag and three more strings into one Jce struct under tags 0 to 10.
 * WriteTo hands each nested struct to the stream under its own tag, and ReadFrom reads the tags
 * back in the same order, storing what each Read returns. Display prints every field as labeled
 * text.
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
public sealed class StartProcessParam : JceStruct
{
    /// <remarks>
    /// @see WndHandleParam
    /// </remarks>
    public WndHandleParam wnd
    {
        get;
        set;
    } = new WndHandleParam();
    
    /// <summary>
    /// wnd, volume, videoStream and audioStream start as new instances rather than null, so a fresh
    /// StartProcessParam has an object for each of them to write.
    /// </summary>
    public VolumeParam volume
    {
        get;
        set;
    } = new VolumeParam();
    
    public VideoStreamParam videoStream
    {
        get;
        set;
    } = new VideoStreamParam();
    
    /// <summary>
    /// All five string members default to the empty string, so a fresh instance has a string to
    /// write at tags 3, 4, 8, 9 and 10.
    /// </summary>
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
    private string _longPath = "";
    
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
    private string _pipeName = "";
    
    public long uid
    {
        get
        {
            return _uid;
        }
        set
        {
            _uid = value;
        }
    }
    private long _uid = 0;
    
    /// <summary>
    /// The nested AudioStreams starts with its own vInfos list null, so a fresh StartProcessParam
    /// carries a null list two levels down until that list is filled in.
    /// </summary>
    public AudioStreams audioStream
    {
        get;
        set;
    } = new AudioStreams();
    
    public bool bIsTestEvr
    {
        get
        {
            return _bIsTestEvr;
        }
        set
        {
            _bIsTestEvr = value;
        }
    }
    /// <summary>
    /// Defaults to true, so WriteTo emits true at tag 7 unless a caller sets the flag to false.
    /// </summary>
    private bool _bIsTestEvr = true;
    
    public string sGuid
    {
        get
        {
            return _sGuid;
        }
        set
        {
            _sGuid = value;
        }
    }
    private string _sGuid = "";
    
    public string sEncodeLogPath
    {
        get
        {
            return _sEncodeLogPath;
        }
        set
        {
            _sEncodeLogPath = value;
        }
    }
    private string _sEncodeLogPath = "";
    
    public string sClientVersion
    {
        get
        {
            return _sClientVersion;
        }
        set
        {
            _sClientVersion = value;
        }
    }
    private string _sClientVersion = "";
    
    public override void WriteTo(JceOutputStream _os)
    {
        // The tags run from 0 to 10 with no gaps. A new field needs the next free tag here and the
        // same tag in ReadFrom.
        _os.Write(this.wnd, 0);
        
        _os.Write(this.volume, 1);
        
        _os.Write(this.videoStream, 2);
        
        // Every string member is written with an extra true argument, while the struct, long and
        // bool writes pass none.
        _os.Write(this.longPath, 3, true);
        
        _os.Write(this.pipeName, 4, true);
        
        _os.Write(this.uid, 5);
        
        _os.Write(this.audioStream, 6);
        
        _os.Write(this.bIsTestEvr, 7);
        
        _os.Write(this.sGuid, 8, true);
        
        _os.Write(this.sEncodeLogPath, 9, true);
        
        _os.Write(this.sClientVersion, 10, true);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        // Each nested struct is read by passing the existing instance as the starting value and
        // storing back the object that Read returns.
        wnd = _is.Read(wnd, 0, false);
        
        volume = _is.Read(volume, 1, false);
        
        videoStream = _is.Read(videoStream, 2, false);
        
        longPath = _is.Read(longPath, 3, false);
        
        pipeName = _is.Read(pipeName, 4, false);
        
        // The long uid sits at tag 5, between the pipe name and the nested audio streams, in the
        // same position as in WriteTo.
        uid = _is.Read(uid, 5, false);
        
        audioStream = _is.Read(audioStream, 6, false);
        
        bIsTestEvr = _is.Read(bIsTestEvr, 7, false);
        
        sGuid = _is.Read(sGuid, 8, false);
        
        sEncodeLogPath = _is.Read(sEncodeLogPath, 9, false);
        
        sClientVersion = _is.Read(sClientVersion, 10, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(wnd, "wnd");
        _ds.Display(volume, "volume");
        _ds.Display(videoStream, "stream");
        _ds.Display(longPath, "longPath");
        _ds.Display(pipeName, "pipeName");
        _ds.Display(uid, "uid");
        _ds.Display(audioStream, "audioStream");
        _ds.Display(bIsTestEvr, "bIsTestEvr");
        _ds.Display(sGuid, "sGuid");
        _ds.Display(sEncodeLogPath, "sEncodeLogPath");
        _ds.Display(sClientVersion, "sClientVersion");
    }
}
