/*
 * Stores a tag's id, name and color as a three-field Jce struct, with tags 0 to 2 used in the same
 * order for writing, reading and display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MTagInfo: JceStruct {
    private int _iId = (int)0;
    private string _sName = "";
    private string _sColor = "";

    public int iId {
      get { return _iId; }
      set { _iId = value; }
    }
    public string sName {
      get { return _sName; }
      set { _sName = value; }
    }
    public string sColor {
      get { return _sColor; }
      set { _sColor = value; }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(iId, 0);
      _os.Write(sName, 1, true);
      _os.Write(sColor, 2, true);
    }
    /// <summary>
    /// Missing tags keep the current values: id 0 and empty strings on a new instance.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      iId = _is.Read(iId, 0, false);
      sName = _is.Read(sName, 1, false);
      sColor = _is.Read(sColor, 2, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(iId, "iId");
      _ds.Display(sName, "sName");
      _ds.Display(sColor, "sColor");
    }
  }
}
