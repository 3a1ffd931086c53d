/*
 * Carries a report request over the Jce tag stream: a UserId, a rule id, a type and a string, at
 * tags 0 to 3. WriteTo and ReadFrom use the same tags in the same order, and Display prints each
 * by name.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class ReportMobileUpdateResultReq : JceStruct {

    /// <summary>
    /// tId has no initializer and is null until it is assigned, while the other fields start at 0
    /// or an empty string.
    /// </summary>
    public UserId tId
    { get; set; }

    private int _iRuleId = 0;

    public int iRuleId { 
      get
      {
        return this._iRuleId;
      }
      set
      {
        _iRuleId = value;
      }
    }

    private int _iType = 0;

    public int iType { 
      get
      {
        return this._iType;
      }
      set
      {
        _iType = value;
      }
    }

    private string _sSystemMobileInfo = "";

    public string sSystemMobileInfo { 
      get
      {
        return this._sSystemMobileInfo;
      }
      set
      {
        _sSystemMobileInfo = value;
      }
    }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tId, 0);
      _os.Write(iRuleId, 1);
      _os.Write(iType, 2);
      _os.Write(sSystemMobileInfo, 3);
    }
    
    /// <summary>
    /// The cast restores UserId from tag 0; the other three tags are read as plain values with
    /// their current values as defaults.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) {
      this.tId = (UserId) _is.Read(tId, 0, false);
      this.iRuleId = _is.Read(iRuleId, 1, false);
      this.iType = _is.Read(iType, 2, false);
      this.sSystemMobileInfo = _is.Read(sSystemMobileInfo, 3, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tId, "tId");
      _ds.Display(iRuleId, "iRuleId");
      _ds.Display(iType, "iType");
      _ds.Display(sSystemMobileInfo, "sSystemMobileInfo");
    }
  }
}
