/*
 * Pairs a long, lUri, with a raw byte list, vData, under JCE tags 0 and 1; ReadFrom and WriteTo
 * use the same tags, so a pushed payload round-trips.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace AnchorLocalTaf {
    public class TafPush : JceStruct {

        public long lUri { get; set; }

        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is) {

            this.lUri = _is.Read(lUri, 0, false);
            this.vData = (List<byte>)_is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(lUri, 0);
            _os.Write(vData, 1);
        }
    }
}
