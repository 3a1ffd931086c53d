/*
 * Asks whether a name is acceptable. It carries the user, a name type and the name itself under
 * tags 0 through 2. WriteTo and ReadFrom match tags, and Display dumps each value.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class CheckNameValidReq : JceStruct
{
    /// <summary>
    /// 用户身份
    /// </summary>
    public UserId tUserId
    {
        // Null until assigned or read. It is written at tag 0 through the nested struct's own
        // serializer.
        get; set;
    }

    /// <summary>
    /// name的类型
    /// </summary>
    private string _sType = "";
    /// <summary>
    /// 限制的name
    /// </summary>
    private string _sName = "";
    public string sType
    {
        get
        {
            return _sType;
        }
        set
        {
            _sType = value;
        }
    }

    /// <summary>
    /// The name is carried as given. This class does no trimming or length check.
    /// </summary>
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

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tUserId, 0);
        _os.Write(sType, 1, false);
        _os.Write(sName, 2, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
        sType = _is.Read(sType, 1, false);
        sName = _is.Read(sName, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(tUserId, "tUserId");
        displayer.Display(sType, "sType");
        displayer.Display(sName, "sName");
    }
}
}
