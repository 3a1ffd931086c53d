/*
 * A Jce struct with a long lMsg under tag 0 and a string sExit under tag 1. WriteTo, ReadFrom and
 * Display handle both fields in that tag order.
 */
namespace QuaneRex {
using System.Text;
using Wup.Jce;

public sealed class WindowNotice : JceStruct {

    private long _lMsg;
    /// <summary>
    /// Starts as the empty string, so a new notice writes an empty sExit rather than null. A read
    /// that lacks tag 1 keeps whatever value is already stored.
    /// </summary>
    private string _sExit = "";

    public long lMsg
    {
        get
        {
             return _lMsg;
        }
        set
        {
             _lMsg = value;
        }
    }

    public string sExit
    {
        get
        {
             return _sExit;
        }
        set
        {
             _sExit = value;
        }
    }
    
    public WindowNotice()
    {
    }

    override public void WriteTo(JceOutputStream _os)
    {
        _os.Write(lMsg, 0);
        _os.Write(sExit, 1, false);
    }

    override public void ReadFrom(JceInputStream _is)
    {
        lMsg = _is.Read(lMsg, 0, false);
        sExit = _is.Read(sExit, 1, false);
    }

    override public void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(lMsg, "lMsg");
        _ds.Display(sExit, "sExit");

    }
}
}
