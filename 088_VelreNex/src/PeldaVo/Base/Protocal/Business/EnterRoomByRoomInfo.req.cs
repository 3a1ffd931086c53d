/*
 * Wraps an opaque byte list as Jce tag 0; WriteTo and ReadFrom must use the same tag so a written
 * struct reads back intact.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    public sealed class EnterRoomByRoomInfo : JceStruct
    {
        public List<byte> vData { get;set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vData, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vData = (List<byte>)_is.Read(vData, 0, false);
        }
    }
}
