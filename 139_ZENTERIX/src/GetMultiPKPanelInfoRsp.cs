/*
 * Carries a MultiPKPanelInfo and an int return code over the Jce tag stream, writing tInfo as tag
 * 0 and iRetCode as tag 1 and reading them back under the same tags.
 */
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class GetMultiPKPanelInfoRsp : JceStruct {

    public MultiPKPanelInfo tInfo
    { get; set; }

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


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(tInfo, 0);
      _os.Write(iRetCode, 1);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      // The cast restores the nested struct type read from tag 0; tInfo has no initializer, so it
      // is null until it is assigned or read.
      this.tInfo = (MultiPKPanelInfo) _is.Read(tInfo, 0, false);
      this.iRetCode = _is.Read(iRetCode, 1, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(tInfo, "tInfo");
      _ds.Display(iRetCode, "iRetCode");
    }
  }
}
