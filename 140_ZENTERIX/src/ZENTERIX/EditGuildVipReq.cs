/*
 * Request to set a member's VIP level in a guild. It names the acting user (tId), the guild, the
 * target uid and nickname, the target level and a business id, and moves them through the Jce
 * format under tags 0 to 5. tId is a nested Jce struct, so it is written and read as a struct
 * rather than a primitive.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// Request 调整会员等级
  public sealed class EditGuildVipReq : JceStruct
  {
    public UserId tId { get; set; }
    /// 直播间id
    private long _lGuildId = default;
    public long lGuildId
    {
      get { return this._lGuildId; }
      set { this._lGuildId = value; }
    }
    /// 被操作者uid
    private long _lTarUid = default;
    public long lTarUid
    {
      get { return this._lTarUid; }
      set { this._lTarUid = value; }
    }
    /// 目标会员等级, 0-会员的最高等级
    private int _iVip = default;
    /// <summary>
    /// Per the field note, 0 asks for the highest member level, not for no membership.
    /// </summary>
    public int iVip
    {
      get { return this._iVip; }
      set { this._iVip = value; }
    }
    /// 业务方id
    private long _lPid = default;
    public long lPid
    {
      get { return this._lPid; }
      set { this._lPid = value; }
    }
    /// 被操作者昵称
    private string _sTarName = "";
    public string sTarName
    {
      get { return this._sTarName; }
      set { this._sTarName = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      // tId is cast to JceStruct so that the struct overload of Write is chosen and the nested
      // UserId is serialized under tag 0.
      _os.Write((JceStruct)this.tId, 0);
      _os.Write(this.lGuildId, 1);
      _os.Write(this.lTarUid, 2);
      _os.Write(this.iVip, 3);
      _os.Write(this.lPid, 4);
      _os.Write(this.sTarName, 5, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      // Read<UserId> rebuilds the nested struct, and the existing tId is the default when tag 0 is
      // absent.
      this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
      this.lGuildId = _is.Read(this.lGuildId, 1, false);
      this.lTarUid = _is.Read(this.lTarUid, 2, false);
      this.iVip = _is.Read(this.iVip, 3, false);
      this.lPid = _is.Read(this.lPid, 4, false);
      this.sTarName = _is.Read(this.sTarName, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.tId, "tId");
      _ds.Display(this.lGuildId, "lGuildId");
      _ds.Display(this.lTarUid, "lTarUid");
      _ds.Display(this.iVip, "iVip");
      _ds.Display(this.lPid, "lPid");
      _ds.Display(this.sTarName, "sTarName");
    }
  }
}
