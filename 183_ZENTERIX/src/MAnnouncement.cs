/*
 * Stores an announcement as a Jce struct: an id, content text, an action string, a close flag and
 * a valid-time value. These use tags 0 to 4, in the same order in WriteTo, ReadFrom and Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MAnnouncement: JceStruct {
    private int _iId = (int)0;
    private string _sContent = "";
    private string _sAction = "";
    /// <summary>
    /// The close flag defaults to true, so an announcement read without tag 3 is closable.
    /// </summary>
    private bool _bEnableClose = true;
    private int _iValidTime = (int)0;

    public int iId {
      get { return _iId; }
      set { _iId = value; }
    }
    public string sContent {
      get { return _sContent; }
      set { _sContent = value; }
    }
    public string sAction {
      get { return _sAction; }
      set { _sAction = value; }
    }
    public bool bEnableClose {
      get { return _bEnableClose; }
      set { _bEnableClose = value; }
    }
    public int iValidTime {
      get { return _iValidTime; }
      set { _iValidTime = value; }
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(iId, 0);
      _os.Write(sContent, 1, true);
      _os.Write(sAction, 2, true);
      _os.Write(bEnableClose, 3);
      _os.Write(iValidTime, 4);
    }
    /// <summary>
    /// Each read is optional and takes the current value as its default, so missing tags keep
    /// whatever the fields already hold.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      iId = _is.Read(iId, 0, false);
      sContent = _is.Read(sContent, 1, false);
      sAction = _is.Read(sAction, 2, false);
      bEnableClose = _is.Read(bEnableClose, 3, false);
      iValidTime = _is.Read(iValidTime, 4, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(iId, "iId");
      _ds.Display(sContent, "sContent");
      _ds.Display(sAction, "sAction");
      _ds.Display(bEnableClose, "bEnableClose");
      _ds.Display(iValidTime, "iValidTime");
    }
  }
}
