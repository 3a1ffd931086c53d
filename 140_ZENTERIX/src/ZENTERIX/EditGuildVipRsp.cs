/*
 * Response to the VIP level change: a result code under tag 0 and a description under tag 1,
 * serialized and displayed like the other Jce structs here.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// Response 调整会员等级
  public sealed class EditGuildVipRsp : JceStruct
  {
    /// 结果 0-成功
    private int _iRet = -1;
    /// <summary>
    /// The backing field starts at -1, and only 0 means success. A response whose stream lacks tag
    /// 0 therefore reads as a failure, not a success.
    /// </summary>
    public int iRet
    {
      get { return this._iRet; }
      set { this._iRet = value; }
    }
    /// 描述
    private string _sDesc = "";
    public string sDesc
    {
      get { return this._sDesc; }
      set { this._sDesc = value; }
    }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iRet, 0);
      _os.Write(this.sDesc, 1, true);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.iRet = _is.Read(this.iRet, 0, false);
      this.sDesc = _is.Read(this.sDesc, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.iRet, "iRet");
      _ds.Display(this.sDesc, "sDesc");
    }
  }
}
