/*
 * Describes text to paint onto a canvas: the text, a font name, a nested RVRBG background, canvas
 * dimensions, a font size and the point where the text is painted. It moves through JCE tags 0, 1
 * and 2, then 4 to 8. Neither WriteTo nor ReadFrom uses tag 3, so both must keep skipping it for
 * streams to line up.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class RVDefBasePic : JceStruct
{
    private string _sDefText = "";

    /// <summary>
    /// The font name and the three numbers below have non-zero defaults. A fresh instance therefore
    /// already names a font, uses size 350 and paints at x 80, y 350, while the two canvas sizes
    /// start at zero.
    /// </summary>
    private string _sFontName = "迷你简琥珀";

    private int _iCanvasWeight;

    private int _iCanvasHeight;

    private int _iFontSize = 350;

    private int _iPaintTextInX = 80;

    private int _iPaintTextInY = 350;

    public string sDefText
    {
        get
        {
            return _sDefText;
        }
        set
        {
            _sDefText = value;
        }
    }

    public string sFontName
    {
        get
        {
            return _sFontName;
        }
        set
        {
            _sFontName = value;
        }
    }

    /// <summary>
    /// The background is a nested RVRBG with no initializer, so it is null until it is assigned or
    /// read.
    /// </summary>
    public RVRBG tDefTextBackground
    {
        get;
        set;
    }

    public int iCanvasWeight
    {
        get
        {
            return _iCanvasWeight;
        }
        set
        {
            _iCanvasWeight = value;
        }
    }

    public int iCanvasHeight
    {
        get
        {
            return _iCanvasHeight;
        }
        set
        {
            _iCanvasHeight = value;
        }
    }

    public int iFontSize
    {
        get
        {
            return _iFontSize;
        }
        set
        {
            _iFontSize = value;
        }
    }

    public int iPaintTextInX
    {
        get
        {
            return _iPaintTextInX;
        }
        set
        {
            _iPaintTextInX = value;
        }
    }

    public int iPaintTextInY
    {
        get
        {
            return _iPaintTextInY;
        }
        set
        {
            _iPaintTextInY = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(sDefText, 0, true);
        _os.Write(sFontName, 1, true);
        _os.Write(tDefTextBackground, 2);
        // The canvas width goes to tag 4, directly after the background at tag 2.
        _os.Write(iCanvasWeight, 4);
        _os.Write(iCanvasHeight, 5);
        _os.Write(iFontSize, 6);
        _os.Write(iPaintTextInX, 7);
        _os.Write(iPaintTextInY, 8);
    }

    /// <summary>
    /// Each read passes the current value in, so an absent size or position tag leaves the defaults
    /// 350, 80 and 350 in place.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        sDefText = _is.Read(sDefText, 0, false);
        sFontName = _is.Read(sFontName, 1, false);
        tDefTextBackground = (RVRBG)_is.Read(tDefTextBackground, 2, false);
        iCanvasWeight = _is.Read(iCanvasWeight, 4, false);
        iCanvasHeight = _is.Read(iCanvasHeight, 5, false);
        iFontSize = _is.Read(iFontSize, 6, false);
        iPaintTextInX = _is.Read(iPaintTextInX, 7, false);
        iPaintTextInY = _is.Read(iPaintTextInY, 8, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
        jceDisplayer.Display(sDefText, "sDefText");
        jceDisplayer.Display(sFontName, "sFontName");
        jceDisplayer.Display(tDefTextBackground, "tDefTextBackground");
        jceDisplayer.Display(iCanvasWeight, "iCanvasWeight");
        jceDisplayer.Display(iCanvasHeight, "iCanvasHeight");
        jceDisplayer.Display(iFontSize, "iFontSize");
        jceDisplayer.Display(iPaintTextInX, "iPaintTextInX");
        jceDisplayer.Display(iPaintTextInY, "iPaintTextInY");
    }
}
