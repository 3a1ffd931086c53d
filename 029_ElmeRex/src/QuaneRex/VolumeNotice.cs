/*
 * A Jce struct carrying one integer, iValue, under tag 0. ReadFrom is not required to find the
 * tag, so a missing tag leaves the current value, which is zero on a new instance.
 */
namespace QuaneRex {
using System.Text;
using Wup.Jce;

public sealed class VolumeNotice : JceStruct {

    private int _iValue;

    public int iValue
    {
        get
        {
             return _iValue;
        }
        set
        {
             _iValue = value;
        }
    }
    
    public VolumeNotice()
    {
    }

    override public void WriteTo(JceOutputStream _os)
    {
        _os.Write(iValue, 0);
    }

    override public void ReadFrom(JceInputStream _is)
    {
        iValue = _is.Read(iValue, 0, false);
    }

    override public void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(iValue, "iValue");

    }
}
}
