/*
 * Jce structure for a pushed message: a long id at tag 0 and a payload byte list at tag 1, read as
 * optional.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    public class TafPush : JceStruct
    {
        public long lUri { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lUri = _is.Read(lUri, 0, false);
            vData = (List<byte>)_is.Read((List<Byte>)vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUri, 0);
            // A null vData is handed to Write as is; the result is whatever the Jce stream does
            // with null.
            _os.Write((List<Byte>)vData, 1);
        }
    }
}
