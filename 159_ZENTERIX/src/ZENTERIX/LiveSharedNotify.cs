/*
 * Carries a list of LiveShareInfo records as a single Jce field at tag 0, which WriteTo, ReadFrom
 * and Display each pass through as a whole.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class LiveSharedNotify : JceStruct {
    /// <summary>
    /// Has no initializer, so it is null on a new instance until assigned or read.
    /// </summary>
    public List<LiveShareInfo> vInfos {
      get; set;
    }

    public override void WriteTo(JceOutputStream _os) {
      _os.Write(this.vInfos, 0);
    }

    public override void ReadFrom(JceInputStream _is) {
      this.vInfos = (List<LiveShareInfo>)_is.Read<List<LiveShareInfo>>(this.vInfos, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _jd = new JceDisplayer(_os, _level);
      _jd.Display<LiveShareInfo>(this.vInfos, "vInfos");
    }
  }
}
