/*
 * Wraps one long, lLocalTime, as a JCE struct. WriteTo emits it at tag 0, ReadFrom reads tag 0
 * back as a long, and Display prints it by name. VideoGatewayProxy2VGPingRsp has the same single
 * field at the same tag.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class VideoGatewayProxy2VGPingReq : JceStruct
    {
        public VideoGatewayProxy2VGPingReq()
        {
        }
        /// <summary>
        /// Stored as a long and cast back to long on read, so it holds any 64-bit value; it starts
        /// at 0.
        /// </summary>
        private long _lLocalTime = 0L;
        public long lLocalTime
        {
            get
            {
                return _lLocalTime;
            }
            set
            {
                _lLocalTime = value;
            }
        }

        #region Serialization/Deserialization
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lLocalTime, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lLocalTime = (long)_is.Read(this.lLocalTime, 0, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lLocalTime, "lLocalTime");
        }

        #endregion
    }
}
