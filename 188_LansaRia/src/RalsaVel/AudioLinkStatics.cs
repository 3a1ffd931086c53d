/*
 * Carries six integer values for an audio link as a JCE struct: rtt, send and receive counts for
 * up and down, and a state value. WriteTo emits them at tags 0 through 5 in declaration order,
 * ReadFrom reads the same tags back into the properties, and Display renders them by name. Every
 * field starts at 0.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class AudioLinkStatics : JceStruct
    {
        public AudioLinkStatics()
        {
        }
        private int _rtt = 0;
        public int rtt
        {
            get
            {
                return _rtt;
            }
            set
            {
                _rtt = value;
            }
        }
        private int _upSendNum = 0;
        public int upSendNum
        {
            get
            {
                return _upSendNum;
            }
            set
            {
                _upSendNum = value;
            }
        }
        private int _upRecvNum = 0;
        public int upRecvNum
        {
            get
            {
                return _upRecvNum;
            }
            set
            {
                _upRecvNum = value;
            }
        }
        private int _downSendNum = 0;
        public int downSendNum
        {
            get
            {
                return _downSendNum;
            }
            set
            {
                _downSendNum = value;
            }
        }
        private int _downRecvNum = 0;
        public int downRecvNum
        {
            get
            {
                return _downRecvNum;
            }
            set
            {
                _downRecvNum = value;
            }
        }
        private int _state = 0;
        public int state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        #region Serialization/Deserialization
        /// <summary>
        /// Tags 0 to 5 are each field's identity on the wire. A peer reading this struct matches
        /// fields by tag, so renumbering or reordering the tags breaks compatibility, while
        /// renaming the properties does not.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.rtt, 0);
            _os.Write(this.upSendNum, 1);
            _os.Write(this.upRecvNum, 2);
            _os.Write(this.downSendNum, 3);
            _os.Write(this.downRecvNum, 4);
            _os.Write(this.state, 5);
        }

        /// <summary>
        /// Each Read gets the current property value and its tag, with false marking the field
        /// optional. The returned object is cast back to int, so each tag must hold the same kind
        /// of value that WriteTo put there.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.rtt = (int)_is.Read(this.rtt, 0, false);
            this.upSendNum = (int)_is.Read(this.upSendNum, 1, false);
            this.upRecvNum = (int)_is.Read(this.upRecvNum, 2, false);
            this.downSendNum = (int)_is.Read(this.downSendNum, 3, false);
            this.downRecvNum = (int)_is.Read(this.downRecvNum, 4, false);
            this.state = (int)_is.Read(this.state, 5, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        /// <summary>
        /// Fields are listed in the same order as their tags, each under its property name, at
        /// indentation level _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.rtt, "rtt");
            _ds.Display(this.upSendNum, "upSendNum");
            _ds.Display(this.upRecvNum, "upRecvNum");
            _ds.Display(this.downSendNum, "downSendNum");
            _ds.Display(this.downRecvNum, "downRecvNum");
            _ds.Display(this.state, "state");
        }

        #endregion
    }
}
