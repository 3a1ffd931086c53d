/*
 * Response with a status code, a message and two nested structs, a PcGameRoomUserActInfo under tag
 * 2 and a PcGameActConfig under tag 3, written, read and displayed in that order.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameRoomUserActTaskInfoRsp
/// </summary>
public sealed class GetPcGameRoomUserActTaskInfoRsp : JceStruct
{
    public GetPcGameRoomUserActTaskInfoRsp()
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
    /// Both nested structs start as null and are replaced only when ReadFrom finds their tags, so
    /// either one can be null on a decoded response.
    /// </summary>
    private PcGameRoomUserActInfo _info = null;

    public PcGameRoomUserActInfo info
    {
        get { return _info; }
        set { _info = value; }
    }

    private PcGameActConfig _configInfo = null;

    public PcGameActConfig configInfo
    {
        get { return _configInfo; }
        set { _configInfo = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        _os.Write(this.info, 2);
        _os.Write(this.configInfo, 3);
    }

     /// <summary>
     /// Each nested struct is read through the object overload with its current value as default
     /// and then cast back; tags 2 and 3 must match WriteTo.
     /// </summary>
     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        this.info = (PcGameRoomUserActInfo)_is.Read(this.info, 2, false);
        this.configInfo = (PcGameActConfig)_is.Read(this.configInfo, 3, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.info, "info");
        _ds.Display(this.configInfo, "configInfo");
    }
}

}
