/*
 * Holds three short values and serializes them under Jce tags 0, 1 and 2. ReadFrom reads them back
 * as optional tags, and Display prints them by property name.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
public sealed class StreamerNode : JceStruct
{
    public StreamerNode()
    {
    }
    /// <summary>
    /// All three fields are short, so they cannot hold values outside -32768 to 32767. ReadFrom
    /// gets the short overload from these fields' type.
    /// </summary>
    private short _iGiftLevel;
    public short iGiftLevel
    {
        get
        {
            return _iGiftLevel;
        }
        set
        {
            _iGiftLevel = value;
        }
    }
    private short _iStreamerLevel;
    public short iStreamerLevel
    {
        get
        {
            return _iStreamerLevel;
        }
        set
        {
            _iStreamerLevel = value;
        }
    }
    private short _iMaterialType;
    public short iMaterialType
    {
        get
        {
            return _iMaterialType;
        }
        set
        {
            _iMaterialType = value;
        }
    }
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iGiftLevel, 0);
        _os.Write(this.iStreamerLevel, 1);
        _os.Write(this.iMaterialType, 2);
    }
    /// <summary>
    /// Reads the tags in the same order WriteTo writes them. A tag absent from the stream leaves
    /// that field unchanged, which is 0 on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.iGiftLevel = _is.Read(this.iGiftLevel, 0, false);
        this.iStreamerLevel = _is.Read(this.iStreamerLevel, 1, false);
        this.iMaterialType = _is.Read(this.iMaterialType, 2, false);
    }
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level); 
        _ds.Display(this.iGiftLevel, "iGiftLevel");
        _ds.Display(this.iStreamerLevel, "iStreamerLevel");
        _ds.Display(this.iMaterialType, "iMaterialType");
    }
}
}
