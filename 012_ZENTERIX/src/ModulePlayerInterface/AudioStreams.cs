/*
 * Groups an app id and three long ids with a list of AudioStreamParam entries, under tags 0 to 4.
 * WriteTo and ReadFrom walk the tags in the same order. StartProcessParam embeds one instance of
 * this type as its audioStream member, so this layout travels inside that larger struct.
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
public sealed class AudioStreams : JceStruct
{
    public int iAppid
    {
        get
        {
            return _iAppid;
        }
        set
        {
            _iAppid = value;
        }
    }
    private int _iAppid = 0;
    
    public long lPid
    {
        get
        {
            return _lPid;
        }
        set
        {
            _lPid = value;
        }
    }
    private long _lPid = 0;
    
    public long lTid
    {
        get
        {
            return _lTid;
        }
        set
        {
            _lTid = value;
        }
    }
    private long _lTid = 0;
    
    public long lSid
    {
        get
        {
            return _lSid;
        }
        set
        {
            _lSid = value;
        }
    }
    private long _lSid = 0;
    
    /// <summary>
    /// null! only silences the nullable warning. The list is null on a new instance until a caller
    /// assigns it or ReadFrom stores what Read returns.
    /// </summary>
    public List<AudioStreamParam> vInfos
    {
        get;
        set;
    } = null!;
    
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iAppid, 0);
        
        _os.Write(this.lPid, 1);
        
        _os.Write(this.lTid, 2);
        
        _os.Write(this.lSid, 3);
        
        // The whole list goes under the single tag 4, and each element is an AudioStreamParam with
        // its own tags 0 to 3.
        _os.Write(this.vInfos, 4);
    }
    
    public override void ReadFrom(JceInputStream _is)
    {
        iAppid = _is.Read(iAppid, 0, false);
        
        lPid = _is.Read(lPid, 1, false);
        
        lTid = _is.Read(lTid, 2, false);
        
        lSid = _is.Read(lSid, 3, false);
        
        // On a fresh instance the starting value handed to Read is null, so vInfos takes whatever
        // Read returns for tag 4.
        vInfos = _is.Read(vInfos, 4, false);
    }
    
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iAppid, "iAppid");
        _ds.Display(lPid, "lPid");
        _ds.Display(lTid, "lTid");
        _ds.Display(lSid, "lSid");
        _ds.Display(vInfos, "vInfos");
    }
}
