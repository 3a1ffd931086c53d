/*
 * Carries the result of an invitation over the Jce tag stream: two longs, an int return code and
 * an error message string, at tags 0 to 3. The backing fields start at 0 and an empty string, so a
 * fresh instance writes those values.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class InviteMultiPKRsp : JceStruct {

    private long _lInviterPid = 0;

    public long lInviterPid { 
      get
      {
        return this._lInviterPid;
      }
      set
      {
        _lInviterPid = value;
      }
    }

    private long _lInviteePid = 0;

    public long lInviteePid { 
      get
      {
        return this._lInviteePid;
      }
      set
      {
        _lInviteePid = value;
      }
    }

    private int _iRetCode = 0;

    public int iRetCode { 
      get
      {
        return this._iRetCode;
      }
      set
      {
        _iRetCode = value;
      }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so WriteTo has a string to write even when the
    /// message is never set.
    /// </summary>
    private string _sErrMsg = "";

    public string sErrMsg { 
      get
      {
        return this._sErrMsg;
      }
      set
      {
        _sErrMsg = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(lInviterPid, 0);
      _os.Write(lInviteePid, 1);
      _os.Write(iRetCode, 2);
      _os.Write(sErrMsg, 3);
    }
    
    /// <summary>
    /// Each Read passes the property's current value as the default for a tag that is not present.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.lInviterPid = _is.Read(lInviterPid, 0, false);
      this.lInviteePid = _is.Read(lInviteePid, 1, false);
      this.iRetCode = _is.Read(iRetCode, 2, false);
      this.sErrMsg = _is.Read(sErrMsg, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(lInviterPid, "lInviterPid");
      _ds.Display(lInviteePid, "lInviteePid");
      _ds.Display(iRetCode, "iRetCode");
      _ds.Display(sErrMsg, "sErrMsg");
    }
  }
}
