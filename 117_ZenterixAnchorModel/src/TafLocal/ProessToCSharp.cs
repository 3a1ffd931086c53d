/*
 * Jce envelope with the same tag layout as PipeProtocol, a long id at tag 0 and a byte list at tag
 * 1. Any read or write exception is swallowed here.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorModel.TafLocal {
    class ProessToCSharp : JceStruct {
        public long iUri {
            get;
            set;
        }

        public List<byte> vData {
            get;
            set;
        }//数据

        public override void ReadFrom(JceInputStream _is) {
            try {
                iUri = _is.Read(iUri, 0, false);

                // If the byte list read throws, iUri keeps what was already read and vData keeps
                // its earlier value.
                vData = (List<Byte>)_is.Read((List<Byte>)vData, 1, false);

            } catch (Exception) {
                //ignore
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            try {
                _os.Write(iUri, 0);
                _os.Write(vData, 1);
            } catch (Exception) {
                //ignore
            }
        }
    }
}
