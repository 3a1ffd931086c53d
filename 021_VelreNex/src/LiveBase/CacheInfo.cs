/*
 * Holds four integer timing and source fields and moves them through the tagged JCE binary format.
 * WriteTo emits each field under a fixed tag from 0 to 3, ReadFrom reads the same tags back in the
 * same order, and Display prints them by name for debugging.
 */
namespace LiveBase;

using System.Text;
using Wup.Jce;

public sealed class CacheInfo : JceStruct
{
    public CacheInfo()
    {
    }


    private int _iSourceType = 0;

    public int iSourceType
    {
        get
        {
            return _iSourceType;
        }

        set{
            _iSourceType = value;
        }
    }

    private int _iUpdateTime = 0;

    public int iUpdateTime
    {
        get
        {
            return _iUpdateTime;
        }

        set{
            _iUpdateTime = value;
        }
    }

    private int _iCurrentTime = 0;

    public int iCurrentTime
    {
        get
        {
            return _iCurrentTime;
        }

        set{
            _iCurrentTime = value;
        }
    }

    private int _iDiffTime = 0;

    public int iDiffTime
    {
        get
        {
            return _iDiffTime;
        }

        set{
            _iDiffTime = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        // Tag numbers identify each field on the wire, so changing one breaks exchange with any
        // peer that encodes or decodes this struct.
        _os.Write(iSourceType, 0);
        _os.Write(iUpdateTime, 1);
        _os.Write(iCurrentTime, 2);
        _os.Write(iDiffTime, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Each read passes the current value as the fallback and marks the field as not required,
        // so an absent tag leaves the property at its prior value, which is 0 on a new instance.
        iSourceType = _is.Read(iSourceType, 0, false);
        iUpdateTime = _is.Read(iUpdateTime, 1, false);
        iCurrentTime = _is.Read(iCurrentTime, 2, false);
        iDiffTime = _is.Read(iDiffTime, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.iSourceType, "iSourceType");
        _ds.Display(this.iUpdateTime, "iUpdateTime");
        _ds.Display(this.iCurrentTime, "iCurrentTime");
        _ds.Display(this.iDiffTime, "iDiffTime");
    }
}
