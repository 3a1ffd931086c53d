/*
 * Frames one pipe message as an integer uri under tag 0 followed by its payload as a byte list
 * under tag 1. ReadFrom restores both from the same tags.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    class PipeProtocol : JceStruct
    {
        public int iUri { get; set; }

        public List<Byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iUri = (int)_is.Read(this.iUri, 0, false);
            this.vData = (List<Byte>)_is.Read(this.vData, 1, false);
        }
    }
}
