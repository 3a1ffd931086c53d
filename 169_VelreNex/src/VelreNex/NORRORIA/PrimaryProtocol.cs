/*
 * Wraps a payload for transport: an int iUrl at tag 0, a string sSecPck at tag 1 that defaults to
 * "", and raw bytes in vData at tag 2, read and written under matching Jce tags.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA
{
    public class PrimaryProtocol : JceStruct
    {
        public int iUrl { get; set; }
        public string sSecPck { get; set; } = "";
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iUrl = _is.Read(iUrl, 0, false);
            sSecPck = _is.Read(sSecPck, 1, false);
            vData = (List<byte>)_is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUrl, 0);
            _os.Write(sSecPck, 1, false);
            _os.Write(vData, 2);
        }
    }
}
