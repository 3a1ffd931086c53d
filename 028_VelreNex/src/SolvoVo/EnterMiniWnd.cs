/*
 * Internal struct carrying an integer code, a 64-bit id and a byte list under tags 0, 1 and 2. The
 * list has no default and is null on a fresh instance.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class EnterMiniWnd : JceStruct
    {
        public int code { get; set; }
        public long lPid { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            code = _is.Read(code, 0, false);
            lPid = _is.Read(lPid, 1, false);
            vData = _is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(code, 0);
            _os.Write(lPid, 1);
            _os.Write(vData, 2);
        }
    }
}
