/*
 * Jce struct pairing a long lUri at tag 0 with a byte list at tag 1. Unlike ProcessToCPlus, the
 * tag-0 value is a long.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    public class TafPush : JceStruct
    {
        public long lUri { get; set; }
        public List<byte> vData { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUri = _is.Read(this.lUri, 0, false);
            this.vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUri, 0);
            _os.Write(this.vData, 1);
        }
    }
}
