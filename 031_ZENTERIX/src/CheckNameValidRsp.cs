/*
 * Returns the outcome of a name check as a code and an error text, under tags 0 and 1. The layout
 * is shared by reading, writing and display.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
public sealed class CheckNameValidRsp : JceStruct
{
    /// <summary>
    /// name是否合法 0合法, 1不合法
    /// </summary>
    private int _iCode = 0;
    /// <summary>
    /// 不合法错误文案
    /// </summary>
    private string _sErrMsg = "";
    /// <summary>
    /// Defaults to 0. A reply that omits tag 0 is therefore read with the value documented as
    /// valid.
    /// </summary>
    public int iCode
    {
        get
        {
            return _iCode;
        }
        set
        {
            _iCode = value;
        }
    }

    /// <summary>
    /// Starts empty and stays empty unless the sender supplies tag 1.
    /// </summary>
    public string sErrMsg
    {
        get
        {
            return _sErrMsg;
        }
        set
        {
            _sErrMsg = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCode, 0);
        _os.Write(sErrMsg, 1, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        iCode = _is.Read(iCode, 0, false);
        sErrMsg = _is.Read(sErrMsg, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iCode, "iCode");
        displayer.Display(sErrMsg, "sErrMsg");
    }
}
}
