/*
 * Response with an int code at tag 0 and a list of GetPcGameReserveStatus records at tag 1; unlike
 * the other responses here, it has no message field.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;
namespace GameRecommend
{
/// <summary>
/// struct GetPcGameStatusListRsp
/// </summary>
public sealed class GetPcGameStatusListRsp : JceStruct
{
    public GetPcGameStatusListRsp()
    {
    }

    private int _code = 0;

    public int code
    {
        get { return _code; }
        set { _code = value; }
    }

    /// <summary>
    /// Null until assigned or decoded; each element carries its own gameId and isReserve.
    /// </summary>
    private List<GetPcGameReserveStatus> _reserveList = null;

    public List<GetPcGameReserveStatus> reserveList
    {
        get { return _reserveList; }
        set { _reserveList = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.code, 0);
        // The object cast picks the general Write overload for the list.
        _os.Write((object) this.reserveList, 1);
    }

     public override void ReadFrom(JceInputStream _is)
     {
        this.code = _is.Read(this.code, 0, false);
        this.reserveList = (List<GetPcGameReserveStatus>) _is.Read(this.reserveList, 1, false);
     }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.code, "code");
        _ds.Display(this.reserveList, "reserveList");
    }
}

}
