/*
 * Pairs a position index with a picture URL as a two-field Jce struct, with tag 0 for the index
 * and tag 1 for the URL.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveWatermark: JceStruct {
    private int _iPosIndex = (int)0;
    private string _sPicUrl = "";

    public int iPosIndex {
      get { return _iPosIndex; }
      set { _iPosIndex = value; }
    }
    public string sPicUrl {
      get { return _sPicUrl; }
      set { _sPicUrl = value; }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(iPosIndex, 0);
      _os.Write(sPicUrl, 1, true);
    }
    /// <summary>
    /// Both reads are optional, so a missing tag keeps the current index or URL.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      iPosIndex = _is.Read(iPosIndex, 0, false);
      sPicUrl = _is.Read(sPicUrl, 1, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(iPosIndex, "iPosIndex");
      _ds.Display(sPicUrl, "sPicUrl");
    }
  }
}
