/*
 * Carries display settings for a bubble style: an on/off flag, border thickness, colour and
 * opacity, background colour and opacity, a decoration URL and a font colour. These are sent under
 * tags 0 through 7. ReadFrom mirrors WriteTo tag for tag, and Display prints each value by name.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
/// <summary>
/// Colour fields start at -1 and opacity fields at 100, the top of their documented range. Only the
/// flag, the thickness and the URL start at zero or empty.
/// </summary>
public sealed class BulletBorderGroundFormat : JceStruct
{
    /// <summary>
    /// 是否打开气泡特权：0-关闭，1-打开
    /// </summary>
    private int _iEnableUse = 0;
    /// <summary>
    /// 边框粗细，单位：像素
    /// </summary>
    private int _iBorderThickness = 0;
    /// <summary>
    /// 边框颜色，数值为RGB格式
    /// </summary>
    private int _iBorderColour = -1;
    /// <summary>
    /// 边框透明度，0-100
    /// </summary>
    private int _iBorderDiaphaneity = 100;
    /// <summary>
    /// 背景颜色，数值为RGB格式
    /// </summary>
    private int _iGroundColour = -1;
    /// <summary>
    /// 背景透明度，0-100
    /// </summary>
    private int _iGroundColourDiaphaneity = 100;
    /// <summary>
    /// 头像框URL
    /// </summary>
    private string _sAvatarDecorationUrl = "";
    /// <summary>
    /// 气泡前端字体颜色，数值为RGB格式
    /// </summary>
    private int _iFontColor = -1;
    /// <summary>
    /// Only 0 and 1 are documented, but any int is stored and sent.
    /// </summary>
    public int iEnableUse
    {
        get
        {
            return _iEnableUse;
        }
        set
        {
            _iEnableUse = value;
        }
    }

    /// <summary>
    /// The thickness is not checked, so a negative value would be stored and sent as is.
    /// </summary>
    public int iBorderThickness
    {
        get
        {
            return _iBorderThickness;
        }
        set
        {
            _iBorderThickness = value;
        }
    }

    /// <summary>
    /// Defaults to -1 rather than 0. A record that never receives tag 2 keeps -1, which code
    /// reading it must tell apart from 0, the RGB value for black.
    /// </summary>
    public int iBorderColour
    {
        get
        {
            return _iBorderColour;
        }
        set
        {
            _iBorderColour = value;
        }
    }

    /// <summary>
    /// The 0 to 100 range is documented but not enforced. For example, 150 or -5 would be stored
    /// and written unchanged.
    /// </summary>
    public int iBorderDiaphaneity
    {
        get
        {
            return _iBorderDiaphaneity;
        }
        set
        {
            _iBorderDiaphaneity = value;
        }
    }

    /// <summary>
    /// Same -1 default as the border colour. It is sent under tag 4.
    /// </summary>
    public int iGroundColour
    {
        get
        {
            return _iGroundColour;
        }
        set
        {
            _iGroundColour = value;
        }
    }

    public int iGroundColourDiaphaneity
    {
        get
        {
            return _iGroundColourDiaphaneity;
        }
        set
        {
            _iGroundColourDiaphaneity = value;
        }
    }

    public string sAvatarDecorationUrl
    {
        get
        {
            return _sAvatarDecorationUrl;
        }
        set
        {
            _sAvatarDecorationUrl = value;
        }
    }

    /// <summary>
    /// Also defaults to -1, and is sent last, under tag 7.
    /// </summary>
    public int iFontColor
    {
        get
        {
            return _iFontColor;
        }
        set
        {
            _iFontColor = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iEnableUse, 0);
        _os.Write(iBorderThickness, 1);
        _os.Write(iBorderColour, 2);
        _os.Write(iBorderDiaphaneity, 3);
        _os.Write(iGroundColour, 4);
        _os.Write(iGroundColourDiaphaneity, 5);
        _os.Write(sAvatarDecorationUrl, 6, false);
        _os.Write(iFontColor, 7);
    }

    /// <summary>
    /// Because required is false and a fresh instance holds the initializers, omitted colour tags
    /// fall back to -1 and omitted opacity tags to 100. An omitted flag, thickness or URL falls
    /// back to 0 or empty.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        iEnableUse = _is.Read(iEnableUse, 0, false);
        iBorderThickness = _is.Read(iBorderThickness, 1, false);
        iBorderColour = _is.Read(iBorderColour, 2, false);
        iBorderDiaphaneity = _is.Read(iBorderDiaphaneity, 3, false);
        iGroundColour = _is.Read(iGroundColour, 4, false);
        iGroundColourDiaphaneity = _is.Read(iGroundColourDiaphaneity, 5, false);
        sAvatarDecorationUrl = _is.Read(sAvatarDecorationUrl, 6, false);
        iFontColor = _is.Read(iFontColor, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iEnableUse, "iEnableUse");
        displayer.Display(iBorderThickness, "iBorderThickness");
        displayer.Display(iBorderColour, "iBorderColour");
        displayer.Display(iBorderDiaphaneity, "iBorderDiaphaneity");
        displayer.Display(iGroundColour, "iGroundColour");
        displayer.Display(iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
        displayer.Display(sAvatarDecorationUrl, "sAvatarDecorationUrl");
        displayer.Display(iFontColor, "iFontColor");
    }
}
}
