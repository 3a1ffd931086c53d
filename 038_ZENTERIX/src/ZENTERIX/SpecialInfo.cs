/*
 * Holds three groups of two int counters and one string, then three more int counters and three
 * short values, and moves them through the Jce binary format. WriteTo writes each property under a
 * fixed numeric tag from 1 to 17. ReadFrom reads the same tags back into the same properties.
 * Display appends each value with its name to a StringBuilder at a given indent level. All three
 * methods must list the same properties under the same tags; if a tag differs between WriteTo and
 * ReadFrom, that value is never read back.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
/// <summary>
/// Sealed Jce struct whose properties are plain backing-field wrappers with no validation, so any
/// int or short value is stored and serialized exactly as given.
/// </summary>
public sealed class SpecialInfo : JceStruct
{
    public SpecialInfo()
    {
    }
    /// <summary>
    /// Numeric backing fields start at the default of 0, so a newly constructed instance writes
    /// zero for every counter.
    /// </summary>
    private int _iFirstSingle;
    public int iFirstSingle
    {
        get
        {
            return _iFirstSingle;
        }
        set
        {
            _iFirstSingle = value;
        }
    }
    private int _iFirstGroup;
    public int iFirstGroup
    {
        get
        {
            return _iFirstGroup;
        }
        set
        {
            _iFirstGroup = value;
        }
    }
    /// <summary>
    /// The string backing fields start as empty text rather than null, so a new instance carries
    /// empty strings in tags 3, 6 and 9.
    /// </summary>
    private string _sFirstTips = "";
    public string sFirstTips
    {
        get
        {
            return _sFirstTips;
        }
        set
        {
            _sFirstTips = value;
        }
    }
    private int _iSecondSingle;
    public int iSecondSingle
    {
        get
        {
            return _iSecondSingle;
        }
        set
        {
            _iSecondSingle = value;
        }
    }
    private int _iSecondGroup;
    public int iSecondGroup
    {
        get
        {
            return _iSecondGroup;
        }
        set
        {
            _iSecondGroup = value;
        }
    }
    private string _sSecondTips = "";
    public string sSecondTips
    {
        get
        {
            return _sSecondTips;
        }
        set
        {
            _sSecondTips = value;
        }
    }
    private int _iThirdSingle;
    public int iThirdSingle
    {
        get
        {
            return _iThirdSingle;
        }
        set
        {
            _iThirdSingle = value;
        }
    }
    private int _iThirdGroup;
    public int iThirdGroup
    {
        get
        {
            return _iThirdGroup;
        }
        set
        {
            _iThirdGroup = value;
        }
    }
    private string _sThirdTips = "";
    public string sThirdTips
    {
        get
        {
            return _sThirdTips;
        }
        set
        {
            _sThirdTips = value;
        }
    }
    private int _iWorldSingle;
    public int iWorldSingle
    {
        get
        {
            return _iWorldSingle;
        }
        set
        {
            _iWorldSingle = value;
        }
    }
    private int _iWorldGroup;
    public int iWorldGroup
    {
        get
        {
            return _iWorldGroup;
        }
        set
        {
            _iWorldGroup = value;
        }
    }
    private int _iAmbilightNum;
    public int iAmbilightNum
    {
        get
        {
            return _iAmbilightNum;
        }
        set
        {
            _iAmbilightNum = value;
        }
    }
    private int _iAmbilightUpgradeNum;
    public int iAmbilightUpgradeNum
    {
        get
        {
            return _iAmbilightUpgradeNum;
        }
        set
        {
            _iAmbilightUpgradeNum = value;
        }
    }
    private int _iWorldBannerNum;
    public int iWorldBannerNum
    {
        get
        {
            return _iWorldBannerNum;
        }
        set
        {
            _iWorldBannerNum = value;
        }
    }
    /// <summary>
    /// The last three values are short, not int. ReadFrom passes the current short to Read, so C#
    /// picks the short overload and the decoded value comes back as a short.
    /// </summary>
    private short _iShowType;
    public short iShowType
    {
        get
        {
            return _iShowType;
        }
        set
        {
            _iShowType = value;
        }
    }
    private short _iOpenFaceu;
    public short iOpenFaceu
    {
        get
        {
            return _iOpenFaceu;
        }
        set
        {
            _iOpenFaceu = value;
        }
    }
    private short _iOpenGesture;
    public short iOpenGesture
    {
        get
        {
            return _iOpenGesture;
        }
        set
        {
            _iOpenGesture = value;
        }
    }
    /// <summary>
    /// Writes tags 1 through 17 in ascending order. Numbering starts at 1 here, while SpecialInfoV2
    /// starts at 0, so the two layouts cannot be swapped on the wire.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iFirstSingle, 1);
        _os.Write(this.iFirstGroup, 2);
        // Strings use a three-argument Write overload, unlike the numeric fields in this method.
        _os.Write(this.sFirstTips, 3, true);
        _os.Write(this.iSecondSingle, 4);
        _os.Write(this.iSecondGroup, 5);
        _os.Write(this.sSecondTips, 6, true);
        _os.Write(this.iThirdSingle, 7);
        _os.Write(this.iThirdGroup, 8);
        _os.Write(this.sThirdTips, 9, true);
        _os.Write(this.iWorldSingle, 10);
        _os.Write(this.iWorldGroup, 11);
        _os.Write(this.iAmbilightNum, 12);
        _os.Write(this.iAmbilightUpgradeNum, 13);
        _os.Write(this.iWorldBannerNum, 14);
        _os.Write(this.iShowType, 15);
        _os.Write(this.iOpenFaceu, 16);
        _os.Write(this.iOpenGesture, 17);
    }
    /// <summary>
    /// Each Read receives the property's current value, which selects the typed overload. Because
    /// false marks every tag optional, that current value is what comes back when the tag is
    /// missing. For example, a stream holding only tag 10 updates iWorldSingle and leaves the other
    /// sixteen values as they were.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iFirstSingle = _is.Read(this.iFirstSingle, 1, false);
        this.iFirstGroup = _is.Read(this.iFirstGroup, 2, false);
        this.sFirstTips = _is.Read(this.sFirstTips, 3, false);
        this.iSecondSingle = _is.Read(this.iSecondSingle, 4, false);
        this.iSecondGroup = _is.Read(this.iSecondGroup, 5, false);
        this.sSecondTips = _is.Read(this.sSecondTips, 6, false);
        this.iThirdSingle = _is.Read(this.iThirdSingle, 7, false);
        this.iThirdGroup = _is.Read(this.iThirdGroup, 8, false);
        this.sThirdTips = _is.Read(this.sThirdTips, 9, false);
        this.iWorldSingle = _is.Read(this.iWorldSingle, 10, false);
        this.iWorldGroup = _is.Read(this.iWorldGroup, 11, false);
        this.iAmbilightNum = _is.Read(this.iAmbilightNum, 12, false);
        this.iAmbilightUpgradeNum = _is.Read(this.iAmbilightUpgradeNum, 13, false);
        this.iWorldBannerNum = _is.Read(this.iWorldBannerNum, 14, false);
        this.iShowType = _is.Read(this.iShowType, 15, false);
        this.iOpenFaceu = _is.Read(this.iOpenFaceu, 16, false);
        this.iOpenGesture = _is.Read(this.iOpenGesture, 17, false);
    }
    /// <summary>
    /// Builds one JceDisplayer over the caller's builder and indent level. It then appends each
    /// property in tag order, labelled with a string equal to the property name.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iFirstSingle, "iFirstSingle");
        _ds.Display(this.iFirstGroup, "iFirstGroup");
        _ds.Display(this.sFirstTips, "sFirstTips");
        _ds.Display(this.iSecondSingle, "iSecondSingle");
        _ds.Display(this.iSecondGroup, "iSecondGroup");
        _ds.Display(this.sSecondTips, "sSecondTips");
        _ds.Display(this.iThirdSingle, "iThirdSingle");
        _ds.Display(this.iThirdGroup, "iThirdGroup");
        _ds.Display(this.sThirdTips, "sThirdTips");
        _ds.Display(this.iWorldSingle, "iWorldSingle");
        _ds.Display(this.iWorldGroup, "iWorldGroup");
        _ds.Display(this.iAmbilightNum, "iAmbilightNum");
        _ds.Display(this.iAmbilightUpgradeNum, "iAmbilightUpgradeNum");
        _ds.Display(this.iWorldBannerNum, "iWorldBannerNum");
        _ds.Display(this.iShowType, "iShowType");
        _ds.Display(this.iOpenFaceu, "iOpenFaceu");
        _ds.Display(this.iOpenGesture, "iOpenGesture");
    }
}
}
