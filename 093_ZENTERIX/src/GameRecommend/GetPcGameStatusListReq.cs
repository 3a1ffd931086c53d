/*
 * Request holding only a user id, written and read under tag 0.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameStatusListReq
/// </summary>
public sealed class GetPcGameStatusListReq : JceStruct
{
    public GetPcGameStatusListReq()
    {
    }

    /// <summary>
    /// Null by default; ReadFrom keeps null when tag 0 is missing from the stream.
    /// </summary>
    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
    }
}

}
