/*
 * Jce envelope for pipe traffic: tag 0 carries the protocol id and tag 1 the serialized payload
 * bytes. Tag numbers must match the peer's layout.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal
{
    class PipeProtocol : JceStruct
    {
        public long iUri { get; set; }    //协议ID
        public List<byte> vData { get; set; }    //协议数据

         public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iUri, 0);
            _os.Write(vData, 1);
        }

         public override void ReadFrom(JceInputStream _is)
         {
             // Read is called with the current value and the required flag false, so a missing tag
             // leaves the field unchanged.
             iUri = _is.Read(iUri, 0, false);
             vData = (List<Byte>)_is.Read((List<Byte>)vData, 1, false);             
         }
    }
}
