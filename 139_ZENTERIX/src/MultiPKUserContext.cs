/*
 * Wraps a single string-to-string dictionary at Jce tag 0; InviteMultiPKReq and MultiPKNotice use
 * it as their nested context.
 */
using System.Collections.Generic;
using System.Text;

using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX {
  public sealed class MultiPKUserContext : JceStruct {

    public Dictionary<string, string> mContext
    { get; set; }


    public override void WriteTo(JceOutputStream _os) {
      _os.Write(mContext, 0);
    }
    
    public override void ReadFrom(JceInputStream _is) {
      // mContext is null until it is assigned or read, and the cast restores the dictionary type.
      this.mContext = (Dictionary<string, string>) _is.Read(mContext, 0, false);
    }

    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds = new JceDisplayer(_os, _level);
      _ds.Display(mContext, "mContext");
    }
  }
}
