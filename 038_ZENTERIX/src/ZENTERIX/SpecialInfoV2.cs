/*
 * Moves three int values through Jce: WriteTo stores them under tags 0, 1 and 2, ReadFrom reads
 * the same tags back as optional values, and Display prints them by name.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class SpecialInfoV2 : JceStruct
{
    public SpecialInfoV2()
    {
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
    /// iShowType is an int here, while SpecialInfo declares it as a short. The overload that
    /// WriteTo and ReadFrom use follows this declared type.
    /// </summary>
    private int _iShowType;
    public int iShowType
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
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iAmbilightNum, 0);
        _os.Write(this.iWorldBannerNum, 1);
        _os.Write(this.iShowType, 2);
    }
    /// <summary>
    /// A missing tag leaves the current value in place, so reading into a reused instance can keep
    /// values from an earlier stream.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iAmbilightNum = _is.Read(this.iAmbilightNum, 0, false);
        this.iWorldBannerNum = _is.Read(this.iWorldBannerNum, 1, false);
        this.iShowType = _is.Read(this.iShowType, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iAmbilightNum, "iAmbilightNum");
        _ds.Display(this.iWorldBannerNum, "iWorldBannerNum");
        _ds.Display(this.iShowType, "iShowType");
    }
}
}
