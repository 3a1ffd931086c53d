/*
 * Request with a user id at tag 0 and an int version at tag 1, laid out the same way as
 * GetPcMainPageBannerListReq.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcMainPageHotGameListReq
/// </summary>
public sealed class GetPcMainPageHotGameListReq : JceStruct
{
    public GetPcMainPageHotGameListReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    private int _version = 0;

    public int version
    {
        get { return _version; }
        set { _version = value; }
    }

    /// <summary>
    /// Tags 0 and 1 must match ReadFrom; version is written even when it is left at its default of
    /// 0.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        _os.Write(this.version, 1);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.version = _is.Read(this.version, 1, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.version, "version");
    }
}

}
