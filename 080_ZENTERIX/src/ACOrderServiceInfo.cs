/*
 * Describes one service entry: string id, skill id, service type, name, description and price at
 * tags 0 to 5. Strings are written with the true flag, and all fields are read back as optional.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

public sealed class ACOrderServiceInfo : JceStruct
{
    private string _sServiceId = "";

    private int _iSkillId;

    private int _iServiceType;

    private string _sName = "";

    private string _sDesc = "";

    /// <summary>
    /// iPrice is an int here, while ACOrderBase keeps its cost as a long, so copying a large cost
    /// into this field needs a narrowing cast.
    /// </summary>
    private int _iPrice;
    public string sServiceId
    {
        get
        {
            return _sServiceId;
        }
        set
        {
            _sServiceId = value;
        }
    }

    public int iSkillId
    {
        get
        {
            return _iSkillId;
        }
        set
        {
            _iSkillId = value;
        }
    }

    public int iServiceType
    {
        get
        {
            return _iServiceType;
        }
        set
        {
            _iServiceType = value;
        }
    }

    public string sName
    {
        get
        {
            return _sName;
        }
        set
        {
            _sName = value;
        }
    }

    public string sDesc
    {
        get
        {
            return _sDesc;
        }
        set
        {
            _sDesc = value;
        }
    }

    public int iPrice
    {
        get
        {
            return _iPrice;
        }
        set
        {
            _iPrice = value;
        }
    }

    /// <summary>
    /// Writes in tag order 0 to 5 with no gaps, and the three strings use the three-argument
    /// overload.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sServiceId, 0, true);
        _os.Write(this.iSkillId, 1);
        _os.Write(this.iServiceType, 2);
        _os.Write(this.sName, 3, true);
        _os.Write(this.sDesc, 4, true);
        _os.Write(this.iPrice, 5);
    }

    /// <summary>
    /// Fields missing from the stream keep their current values, so reusing one instance for
    /// several reads can leave values from an earlier message.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        this.sServiceId = _is.Read(this.sServiceId, 0, false);
        this.iSkillId = _is.Read(this.iSkillId, 1, false);
        this.iServiceType = _is.Read(this.iServiceType, 2, false);
        this.sName = _is.Read(this.sName, 3, false);
        this.sDesc = _is.Read(this.sDesc, 4, false);
        this.iPrice = _is.Read(this.iPrice, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.sServiceId, "sServiceId");
        _d.Display(this.iSkillId, "iSkillId");
        _d.Display(this.iServiceType, "iServiceType");
        _d.Display(this.sName, "sName");
        _d.Display(this.sDesc, "sDesc");
        _d.Display(this.iPrice, "iPrice");
    }
}
