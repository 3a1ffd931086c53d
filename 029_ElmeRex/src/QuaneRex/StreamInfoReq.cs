/*
 * A Jce struct with a single lPid field under tag 0. WriteTo and ReadFrom use that same tag, and
 * when the tag is missing on read, the value already in the field is kept.
 */
namespace QuaneRex {
using System.Text;
using Wup.Jce;

public sealed class StreamInfoReq : JceStruct {

    private long _lPid;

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
    
    public StreamInfoReq()
    {
    }

    override public void WriteTo(JceOutputStream _os)
    {
        _os.Write(lPid, 0);
    }

    override public void ReadFrom(JceInputStream _is)
    {
        lPid = _is.Read(lPid, 0, false);
    }

    override public void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lPid, "lPid");

    }
}
}
