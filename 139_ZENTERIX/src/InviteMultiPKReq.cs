/*
 * Carries five values for an invitation request over the Jce tag stream: a UserId, a long, two
 * ints and a nested MultiPKUserContext. WriteTo emits them as tags 0 through 4, and ReadFrom reads
 * the same tags back into the properties. Display prints each value with its name, in that same
 * fixed order.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class InviteMultiPKReq : JceStruct {

    public UserId tId
    { get; set; }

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

    private int _iOpType = 0;

    public int iOpType { 
      get
      {
        return this._iOpType;
      }
      set
      {
        _iOpType = value;
      }
    }

    public MultiPKUserContext tContext
    { get; set; }

    private int _iPKModeType = 0;

    public int iPKModeType { 
      get
      {
        return this._iPKModeType;
      }
      set
      {
        _iPKModeType = value;
      }
    }


    /// <summary>
    /// These tag numbers must match ReadFrom exactly. Renumbering one here breaks decoding of data
    /// that was written with the old numbers.
    /// </summary>
    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tId, 0);
      _os.Write(lInviteePid, 1);
      _os.Write(iOpType, 2);
      _os.Write(tContext, 3);
      _os.Write(iPKModeType, 4);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      this.tId = (UserId) _is.Read(tId, 0, false);
      this.lInviteePid = _is.Read(lInviteePid, 1, false);
      this.iOpType = _is.Read(iOpType, 2, false);
      this.tContext = (MultiPKUserContext) _is.Read(tContext, 3, false);
      this.iPKModeType = _is.Read(iPKModeType, 4, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(lInviteePid, "lInviteePid");
      _ds.Display(iOpType, "iOpType");
      _ds.Display(tContext, "tContext");
      _ds.Display(iPKModeType, "iPKModeType");
    }
  }
}
