/*
 * Request carrying a user id under tag 0 and an int actType under tag 3, using the same tags in
 * WriteTo and ReadFrom.
 */
using System.Text;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameBoxActConfigReq
/// </summary>
public sealed class GetPcGameBoxActConfigReq : JceStruct
{
    public GetPcGameBoxActConfigReq()
    {
    }

    private ZENTERIX.UserId _userId = null;

    public ZENTERIX.UserId userId
    {
        get { return _userId; }
        set { _userId = value; }
    }

    /// <summary>
    /// Starts at 1, not 0, so a new request sends 1 unless the caller changes it, and ReadFrom
    /// keeps 1 when tag 3 is absent.
    /// </summary>
    private int _actType = 1;

    public int actType
    {
        get { return _actType; }
        set { _actType = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.userId, 0);
        // Tags 1 and 2 are not used; actType goes straight to tag 3, and ReadFrom reads it from
        // that same tag.
        _os.Write(this.actType, 3);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.userId = (ZENTERIX.UserId)_is.Read(this.userId, 0, false);
        this.actType = _is.Read(this.actType, 3, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.userId, "userId");
        _ds.Display(this.actType, "actType");
    }
}

}
