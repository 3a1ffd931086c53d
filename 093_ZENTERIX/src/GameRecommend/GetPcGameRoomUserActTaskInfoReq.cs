/*
 * Request message whose only content is a user id under tag 0.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameRoomUserActTaskInfoReq
/// </summary>
public sealed class GetPcGameRoomUserActTaskInfoReq : JceStruct
{
    public GetPcGameRoomUserActTaskInfoReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    /// <summary>
    /// Writes tag 0 only; userId starts null, so a caller must assign it for the request to carry a
    /// user.
    /// </summary>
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
