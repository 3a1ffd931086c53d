/*
 * Wraps one list of OnTVInfo entries at tag 0; the list stays null until it is assigned or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVListRsp : JceStruct
    {
        public List<OnTVInfo> vOnTV { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vOnTV, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The generic read result is cast back to the concrete list type.
            vOnTV = (List<OnTVInfo>)_is.Read<List<OnTVInfo>>(vOnTV, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<OnTVInfo>(vOnTV, "vOnTV");
        }
    }
}
