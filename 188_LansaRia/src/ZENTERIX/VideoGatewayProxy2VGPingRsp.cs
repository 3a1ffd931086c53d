/*
 * Wraps one long, lLocalTime, at tag 0 as a JCE struct with WriteTo, ReadFrom and Display. The
 * layout is the same as VideoGatewayProxy2VGPingReq, so bytes written by either read back as the
 * other.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class VideoGatewayProxy2VGPingRsp : JceStruct
    {
        public VideoGatewayProxy2VGPingRsp()
        {
        }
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
        /// <summary>
        /// Tag 0 has to stay the same here and in the request struct for the two to remain
        /// interchangeable on the wire.
        /// </summary>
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
