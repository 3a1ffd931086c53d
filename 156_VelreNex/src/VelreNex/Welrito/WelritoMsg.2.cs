/*
 * Carries an int message type at tag 0 and payload bytes at tag 1, held as a List<byte> rather
 * than a byte array.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Welrito
{
    public class WelritoMsg : JceStruct
    {
        public int iMsgType { get; set; }

        /// <summary>
        /// Null on a fresh instance until read or assigned.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iMsgType = _is.Read(iMsgType, 0, false);
            vData = (List<byte>)_is.Read(vData, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMsgType, 0);
            _os.Write(vData, 1);
        }
    }
}
