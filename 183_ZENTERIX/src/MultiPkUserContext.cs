/*
 * Wraps one string-to-string map as a Jce struct under tag 0.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX {
  public sealed class MultiPKUserContext: JceStruct {

        public Dictionary<string, string> mContext { get; set; }

    public override void WriteTo(JceOutputStream _os) {
      // The cast makes overload resolution pick the dictionary form of Write.
      _os.Write((System.Collections.IDictionary)mContext, 0);
    }
    public override void ReadFrom(JceInputStream _is) {
      // The result of Read is cast back to the map type before it is stored.
      mContext = (Dictionary<string, string>)_is.Read(mContext, 0, false);
    }
    public override void Display(StringBuilder _os, int _level) {
      JceDisplayer _ds=new JceDisplayer(_os, _level);
      _ds.Display(mContext, "mContext");
    }
  }
}
