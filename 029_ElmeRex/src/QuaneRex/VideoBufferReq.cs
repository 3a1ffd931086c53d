/*
 * A Jce struct carrying one integer, iRet, under tag 0. ReadFrom is not required to find the tag,
 * so a missing tag leaves the current value, which is zero on a new instance.
 */
namespace QuaneRex {
using System.Text;
using Wup.Jce;

public sealed class VideoBufferReq : JceStruct {

    private int _iRet;

    public int iRet
    {
        get
        {
             return _iRet;
        }
        set
        {
             _iRet = value;
        }
    }
    
    public VideoBufferReq()
    {
    }

    override public void WriteTo(JceOutputStream _os)
    {
        _os.Write(iRet, 0);
    }

    override public void ReadFrom(JceInputStream _is)
    {
        iRet = _is.Read(iRet, 0, false);
    }

    override public void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iRet, "iRet");

    }
}
}
