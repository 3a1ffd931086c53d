/*
 * Jce struct with two long identifiers, iUri and iMsgId, at tags 0 and 1, and a byte-list payload
 * vData at tag 2 that stays null until set or decoded.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace SelmeNia.CrossMsg 
{
    public class PushMessage : JceStruct
    {
        public long iUri { get; set; }
        public long iMsgId { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = _is.Read(this.iUri, 0, false);
            this.iMsgId = _is.Read(this.iMsgId, 1, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.iMsgId, 1);
            _os.Write(this.vData, 2);
        }
    }
}
