/*
 * Holds one base decoration entry: id, name, image and animated-image links, description, preview
 * and weight. It moves that entry to and from the Jce tagged binary format. WriteTo emits each
 * field under a fixed tag from 0 to 6, ReadFrom reads the same tags back into the same properties,
 * and Display prints them by name. The tag numbers are the wire contract, so the two methods must
 * stay in step with each other and with any peer that reads or writes this struct.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
  /// <summary>
  /// 基础装(外部演艺按钮依赖的装扮数据)
  /// </summary>
  public sealed class DecoBaseInfo : JceStruct
  {
    /// <summary>
    /// 基础装id
    /// </summary>
    private long _lId = default;
    public long lId
    {
      get { return this._lId; }
      set { this._lId = value; }
    }
    /// <summary>
    /// 基础装名称
    /// </summary>
    private string _sName = "";
    public string sName
    {
      get { return this._sName; }
      set { this._sName = value; }
    }
    /// <summary>
    /// 图片url
    /// </summary>
    private string _sUrl = "";
    public string sUrl
    {
      get { return this._sUrl; }
      set { this._sUrl = value; }
    }
    /// <summary>
    /// 动画是图url
    /// </summary>
    private string _sGifUrl = "";
    public string sGifUrl
    {
      get { return this._sGifUrl; }
      set { this._sGifUrl = value; }
    }
    /// <summary>
    /// 说明, 右侧说明区展示
    /// </summary>
    private string _sDesc = "";
    public string sDesc
    {
      get { return this._sDesc; }
      set { this._sDesc = value; }
    }
    /// <summary>
    /// 预览样式, 左侧预览区展示
    /// </summary>
    private string _sPreviewUrl = "";
    public string sPreviewUrl
    {
      get { return this._sPreviewUrl; }
      set { this._sPreviewUrl = value; }
    }
    /// <summary>
    /// 权重
    /// </summary>
    private long _lWeight = default;
    public long lWeight
    {
      get { return this._lWeight; }
      set { this._lWeight = value; }
    }

    /// <summary>
    /// Tags 0 to 6 follow declaration order. Numeric fields take only a tag, while each string
    /// field also passes true as a third argument.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lId, 0);
      _os.Write(this.sName, 1, true);
      _os.Write(this.sUrl, 2, true);
      _os.Write(this.sGifUrl, 3, true);
      _os.Write(this.sDesc, 4, true);
      _os.Write(this.sPreviewUrl, 5, true);
      _os.Write(this.lWeight, 6);
    }

    /// <summary>
    /// Every field is read as optional, and the property's current value is passed in as the
    /// default. On a fresh instance, a stream missing tag 6 leaves lWeight at 0 and a missing
    /// string tag leaves an empty string.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      this.lId = _is.Read(this.lId, 0, false);
      this.sName = _is.Read(this.sName, 1, false);
      this.sUrl = _is.Read(this.sUrl, 2, false);
      this.sGifUrl = _is.Read(this.sGifUrl, 3, false);
      this.sDesc = _is.Read(this.sDesc, 4, false);
      this.sPreviewUrl = _is.Read(this.sPreviewUrl, 5, false);
      this.lWeight = _is.Read(this.lWeight, 6, false);
    }

    /// <summary>
    /// Output order and labels follow the property names, not the tag numbers.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(this.lId, "lId");
      _ds.Display(this.sName, "sName");
      _ds.Display(this.sUrl, "sUrl");
      _ds.Display(this.sGifUrl, "sGifUrl");
      _ds.Display(this.sDesc, "sDesc");
      _ds.Display(this.sPreviewUrl, "sPreviewUrl");
      _ds.Display(this.lWeight, "lWeight");
    }
  }
}
