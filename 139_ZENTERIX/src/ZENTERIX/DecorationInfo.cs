using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 装扮信息
  /// </summary>
  public sealed class DecorationInfo : JceStruct
  {
    /// <summary>
    /// 平台ID
    /// </summary>
    private int _iAppId = default;
    public int iAppId
    {
      get { return this._iAppId; }
      set { this._iAppId = value; }
    }
    /// <summary>
    /// 查看类型
    /// </summary>
    private int _iViewType = default;
    public int iViewType
    {
      get { return this._iViewType; }
      set { this._iViewType = value; }
    }
    /// <summary>
    /// 装扮数据
    /// </summary>
    public List<byte> vData { get; set; }
    /// <summary>
    /// 素材ID
    /// </summary>
    private long _lSourceId = default;
    public long lSourceId
    {
      get { return this._lSourceId; }
      set { this._lSourceId = value; }
    }
    /// <summary>
    /// 类型
    /// </summary>
    private int _iType = default;
    public int iType
    {
      get { return this._iType; }
      set { this._iType = value; }
    }

    /// <summary>
    /// Tags 0 to 4 must stay the same as in ReadFrom. vData is written as a byte list at tag 2.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.iAppId, 0);
      _os.Write(this.iViewType, 1);
      _os.Write(this.vData, 2);
      _os.Write(this.lSourceId, 3);
      _os.Write(this.iType, 4);
    }

    /// <summary>
    /// vData has no initializer, so a fresh instance whose payload lacks tag 2 keeps it null. Its
    /// bytes are kept as they are and not parsed here.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      this.iAppId = _is.Read(this.iAppId, 0, false);
      this.iViewType = _is.Read(this.iViewType, 1, false);
      this.vData = (List<byte>)_is.Read(this.vData, 2, false);
      this.lSourceId = _is.Read(this.lSourceId, 3, false);
      this.iType = _is.Read(this.iType, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.iAppId, "iAppId");
      _ds.Display(this.iViewType, "iViewType");
      _ds.Display(this.vData, "vData");
      _ds.Display(this.lSourceId, "lSourceId");
      _ds.Display(this.iType, "iType");
    }
  }
}
