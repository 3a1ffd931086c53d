/*
 * Carries a UserId and a long over the Jce tag stream: WriteTo emits tId as tag 0 and lPid as tag
 * 1, and ReadFrom reads the same tags back in that order.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class GetMultiPKPanelInfoReq : JceStruct {

    public UserId tId
    { get; set; }

    private long _lPid = 0;

    public long lPid { 
      get
      {
        return this._lPid;
      }
      set
      {
        _lPid = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tId, 0);
      _os.Write(lPid, 1);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      // Both tags are read as not required, with the property's current value passed in as the
      // default.
      this.tId = (UserId) _is.Read(tId, 0, false);
      this.lPid = _is.Read(lPid, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(lPid, "lPid");
    }
  }
}
