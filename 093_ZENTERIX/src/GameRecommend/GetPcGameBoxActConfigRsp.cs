/*
 * Response with a status code (tag 0), a message (tag 1) and one nested PcGameBoxActConfigInfo
 * struct (tag 2), written, read and displayed in that order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameBoxActConfigRsp
/// </summary>
public sealed class GetPcGameBoxActConfigRsp : JceStruct
{
    public GetPcGameBoxActConfigRsp()
    {
    }

    private int _code = 0;

    public int code
    {
        get { return _code; }
        set { _code = value; }
    }

    private string _message = "";

    public string message
    {
        get { return _message; }
        set { _message = value; }
    }

    /// <summary>
    /// Null until ReadFrom finds tag 2 or a caller assigns it, so code using a decoded response
    /// must allow for null here.
    /// </summary>
    private PcGameBoxActConfigInfo _configInfo = null;

    public PcGameBoxActConfigInfo configInfo
    {
        get { return _configInfo; }
        set { _configInfo = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        _os.Write(this.configInfo, 2);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        // The nested struct is read through the object overload with the current value as default,
        // then cast back to PcGameBoxActConfigInfo.
        this.configInfo = (PcGameBoxActConfigInfo)_is.Read(this.configInfo, 2, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.configInfo, "configInfo");
    }
}

}
