/*
 * Requests one user's profile: the caller's UserId, an int flag and the target uid are written at
 * tags 0 to 2 and read back from the same tags as optional.
 */
namespace ZENTERIX;

using System.Text;
using Wup.Jce;

/// <summary>
/// 陪玩师Profile请求
/// </summary>
public sealed class ACGetUserMasterProfileReq : JceStruct
{
    /// <summary>
    /// Plain backing field. The property note expects 0 or 1, but nothing here rejects other
    /// values.
    /// </summary>
    private int _iIfGetEvStar;

    /// <summary>
    /// Backing field for lUid, serialized as a 64-bit integer at tag 2.
    /// </summary>
    private long _lUid;

    /// <summary>
    /// 认证信息
    /// </summary>
    public UserId tId { get; set; } = null;

    /// <summary>
    /// 是否捞查至少5条的评价(包括1条精选评价) 1：是 0:否
    /// </summary>
    public int iIfGetEvStar
    {
        get
        {
            return _iIfGetEvStar;
        }
        set
        {
            _iIfGetEvStar = value;
        }
    }

    /// <summary>
    /// 陪玩师Uid
    /// </summary>
    public long lUid
    {
        get
        {
            return _lUid;
        }
        set
        {
            _lUid = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tId, 0);
        _os.Write(this.iIfGetEvStar, 1);
        _os.Write(this.lUid, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tId = (UserId) _is.Read(this.tId, 0, false);
        this.iIfGetEvStar = _is.Read(this.iIfGetEvStar, 1, false);
        this.lUid = _is.Read(this.lUid, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tId, "tId");
        _d.Display(this.iIfGetEvStar, "iIfGetEvStar");
        _d.Display(this.lUid, "lUid");
    }
}
