/*
 * Response with a status code, a message and a list of PcMainPageBannerInfo entries under tags 0
 * to 2.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcMainPageBannerListRsp
/// </summary>
public sealed class GetPcMainPageBannerListRsp : JceStruct
{
    public GetPcMainPageBannerListRsp()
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
    /// Null by default, so a decoded response without tag 2 yields a null list rather than an empty
    /// one.
    /// </summary>
    private List<PcMainPageBannerInfo> _list = null;

    public List<PcMainPageBannerInfo> list
    {
        get { return _list; }
        set { _list = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        _os.Write(this.message, 1, true);
        _os.Write((object) this.list, 2);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.message = _is.Read(this.message, 1, false);
        // The list comes back as object and is cast to List<PcMainPageBannerInfo>; the current
        // value is the fallback for a missing tag.
        this.list = (List<PcMainPageBannerInfo>) _is.Read(this.list, 2, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.message, "message");
        _ds.Display(this.list, "list");
    }
}

}
