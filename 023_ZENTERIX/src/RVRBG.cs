/*
 * Holds three int colour components and writes them to JCE tags in the order R, B, G. Tag 1
 * therefore carries iB and tag 2 carries iG, and a peer that reads green from tag 1 would swap the
 * two.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class RVRBG : JceStruct
{
    private int _iR;

    private int _iB;

    private int _iG;

    public int iR
    {
        get
        {
            return _iR;
        }
        set
        {
            _iR = value;
        }
    }

    public int iB
    {
        get
        {
            return _iB;
        }
        set
        {
            _iB = value;
        }
    }

    public int iG
    {
        get
        {
            return _iG;
        }
        set
        {
            _iG = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iR, 0);
        _os.Write(iB, 1);
        _os.Write(iG, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Reads follow the same R, B, G tag order as WriteTo.
        iR = _is.Read(iR, 0, false);
        iB = _is.Read(iB, 1, false);
        iG = _is.Read(iG, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(iR, "iR");
        jceDisplayer.Display(iB, "iB");
        jceDisplayer.Display(iG, "iG");
    }
}
