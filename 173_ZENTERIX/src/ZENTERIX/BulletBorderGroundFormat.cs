/*
 * Holds display settings: an enable flag, border thickness, colour and diaphaneity, ground colour
 * and its diaphaneity, an avatar decoration URL and a font colour. The struct serializes them
 * through the Jce tagged format at tags 0 to 7. Several fields start at nonzero values. ReadFrom
 * passes those values back in as fallbacks, so they also become the decoded result whenever a tag
 * is absent. Display prints all eight fields in tag order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX{
/// <summary>
/// proto
/// </summary>
public sealed class BulletBorderGroundFormat : JceStruct
{
    public int iEnableUse
    {
        get { return _iEnableUse;}
        set { _iEnableUse = value;}
    }
    /// <summary>
    /// Tag 0. It is an int flag with no check on its value, and it starts at 0 like the thickness
    /// at tag 1.
    /// </summary>
    private int _iEnableUse = 0;
    public int iBorderThickness
    {
        get { return _iBorderThickness;}
        set { _iBorderThickness = value;}
    }
    private int _iBorderThickness = 0;
    public int iBorderColour
    {
        get { return _iBorderColour;}
        set { _iBorderColour = value;}
    }
    /// <summary>
    /// Starts at -1 rather than 0; because ReadFrom passes the current value in, a stream that
    /// omits tag 2 leaves -1 in place, and the same holds for the ground colour at tag 4 and the
    /// font colour at tag 7.
    /// </summary>
    private int _iBorderColour = -1;
    public int iBorderDiaphaneity
    {
        get { return _iBorderDiaphaneity;}
        set { _iBorderDiaphaneity = value;}
    }
    /// <summary>
    /// Starts at 100, as does the ground diaphaneity at tag 5; a sender that omits tag 3 yields
    /// 100, while an explicit 0 on the wire yields 0.
    /// </summary>
    private int _iBorderDiaphaneity = 100;
    public int iGroundColour
    {
        get { return _iGroundColour;}
        set { _iGroundColour = value;}
    }
    private int _iGroundColour = -1;
    public int iGroundColourDiaphaneity
    {
        get { return _iGroundColourDiaphaneity;}
        set { _iGroundColourDiaphaneity = value;}
    }
    private int _iGroundColourDiaphaneity = 100;
    public string sAvatarDecorationUrl
    {
        get { return _sAvatarDecorationUrl;}
        set { _sAvatarDecorationUrl = value;}
    }
    /// <summary>
    /// The URL is a plain string at tag 6; an absent tag leaves it empty.
    /// </summary>
    private string _sAvatarDecorationUrl = "";
    public int iFontColor
    {
        get { return _iFontColor;}
        set { _iFontColor = value;}
    }
    private int _iFontColor = -1;

    /// <summary>
    /// Writes every field, including those still at -1 or 100, so a round trip through WriteTo and
    /// ReadFrom preserves those starting values exactly.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iEnableUse, 0);
        _os.Write(this.iBorderThickness, 1);
        _os.Write(this.iBorderColour, 2);
        _os.Write(this.iBorderDiaphaneity, 3);
        _os.Write(this.iGroundColour, 4);
        _os.Write(this.iGroundColourDiaphaneity, 5);
        _os.Write(this.sAvatarDecorationUrl, 6);
        _os.Write(this.iFontColor, 7);
    } 

    /// <summary>
    /// Reads must stay in ascending tag order to match WriteTo; each one falls back to the field's
    /// current value when its tag is missing.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iEnableUse =  _is.Read(this.iEnableUse, 0, false);
        this.iBorderThickness =  _is.Read(this.iBorderThickness, 1, false);
        this.iBorderColour =  _is.Read(this.iBorderColour, 2, false);
        this.iBorderDiaphaneity =  _is.Read(this.iBorderDiaphaneity, 3, false);
        this.iGroundColour =  _is.Read(this.iGroundColour, 4, false);
        this.iGroundColourDiaphaneity =  _is.Read(this.iGroundColourDiaphaneity, 5, false);
        this.sAvatarDecorationUrl =  _is.Read(this.sAvatarDecorationUrl, 6, false);
        this.iFontColor =  _is.Read(this.iFontColor, 7, false);
    }

		
    /// <summary>
    /// Output follows the same tag order, so the -1 and 100 starting values appear as they are when
    /// nothing has been set.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer d = new JceDisplayer(_os, _level);
        d.Display(this.iEnableUse, "iEnableUse");
        d.Display(this.iBorderThickness, "iBorderThickness");
        d.Display(this.iBorderColour, "iBorderColour");
        d.Display(this.iBorderDiaphaneity, "iBorderDiaphaneity");
        d.Display(this.iGroundColour, "iGroundColour");
        d.Display(this.iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
        d.Display(this.sAvatarDecorationUrl, "sAvatarDecorationUrl");
        d.Display(this.iFontColor, "iFontColor");
    }
		
}
}
