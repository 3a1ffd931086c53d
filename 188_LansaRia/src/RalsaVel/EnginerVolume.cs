/*
 * Carries a device number, a volume and a user id as a JCE struct. WriteTo emits iDevice, iVolume
 * and lUid at tags 0, 1 and 2, ReadFrom reads them back from the same tags, and Display prints
 * them by name. All three start at 0.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class EnginerVolume : JceStruct
    {
        public EnginerVolume()
        {
        }
        private int _iDevice = 0;
        public int iDevice
        {
            get
            {
                return _iDevice;
            }
            set
            {
                _iDevice = value;
            }
        }
        private int _iVolume = 0;
        public int iVolume
        {
            get
            {
                return _iVolume;
            }
            set
            {
                _iVolume = value;
            }
        }
        /// <summary>
        /// ReadFrom casts tag 2 to long to match this field's type, while the two int fields are
        /// cast to int.
        /// </summary>
        private long _lUid = 0L;
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }

        #region Serialization/Deserialization
        /// <summary>
        /// lUid comes after the two ints at tag 2. In AudioForbid and AudioMute it sits at tag 0,
        /// so the same property name is found at different tags in different structs.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iDevice, 0);
            _os.Write(this.iVolume, 1);
            _os.Write(this.lUid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iDevice = (int)_is.Read(this.iDevice, 0, false);
            this.iVolume = (int)_is.Read(this.iVolume, 1, false);
            this.lUid = (long)_is.Read(this.lUid, 2, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iDevice, "iDevice");
            _ds.Display(this.iVolume, "iVolume");
            _ds.Display(this.lUid, "lUid");
        }

        #endregion
    }
}
