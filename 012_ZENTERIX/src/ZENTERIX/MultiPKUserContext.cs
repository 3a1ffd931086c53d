/*
 * Wraps a single string-to-string map, mContext, encoded at Jce tag 0; it is null until set or
 * read, and MultiPKNotice embeds this struct as tContext.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MultiPKUserContext : JceStruct
    {
        public Dictionary<string, string> mContext { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mContext, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mContext = (Dictionary<string, string>) _is.Read(mContext, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mContext, "mContext");
        }
    }
}
