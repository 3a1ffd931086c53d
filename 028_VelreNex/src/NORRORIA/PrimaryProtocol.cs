/*
 * Frames an integer id, a string and a raw byte list under tags 0, 1 and 2.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.NORRORIA
{
    public class PrimaryProtocol : JceStruct
    {
        public int iUrl { get; set; }
        public string sSecPck { get; set; } = "";
        /// <summary>
        /// vData has no initializer and holds null on a new instance until it is decoded or
        /// assigned.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iUrl = _is.Read(iUrl, 0, false);
            sSecPck = _is.Read(sSecPck, 1, false);
            vData = _is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUrl, 0);
            _os.Write(sSecPck, 1);
            _os.Write(vData, 2);
        }
    }
}
