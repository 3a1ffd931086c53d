/*
 * Groups three 64-bit ids and sends them under tags 0, 1 and 2 in the order declared. ReadFrom and
 * Display follow the same order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class ChannelPair : JceStruct
{
    /// <summary>
    /// All three ids start at 0L, which is also what a fresh instance keeps for any tag missing on
    /// read.
    /// </summary>
    private long _lTid = 0L;
    private long _lSid = 0L;
    private long _lPid = 0L;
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

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(lTid, 0);
        _os.Write(lSid, 1);
        _os.Write(lPid, 2);
    }

    /// <summary>
    /// Tag order here must stay the same as in WriteTo. Swapping two numbers would silently
    /// exchange the ids on decode.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        lTid = _is.Read(lTid, 0, false);
        lSid = _is.Read(lSid, 1, false);
        lPid = _is.Read(lPid, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(lTid, "lTid");
        displayer.Display(lSid, "lSid");
        displayer.Display(lPid, "lPid");
    }
}
}
