/*
 * Request with a user id at tag 0 and an int version at tag 1.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcMainPageBannerListReq
/// </summary>
public sealed class GetPcMainPageBannerListReq : JceStruct
{
    public GetPcMainPageBannerListReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    /// <summary>
    /// Starts at 0 and is sent unchanged; this class gives no meaning to particular version
    /// numbers.
    /// </summary>
    private int _version = 0;

    public int version
    {
        get { return _version; }
        set { _version = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        _os.Write(this.version, 1);
    }

     /// <summary>
     /// Both tags are optional on read, so a stream holding only tag 0 leaves version at its prior
     /// value.
     /// </summary>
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
