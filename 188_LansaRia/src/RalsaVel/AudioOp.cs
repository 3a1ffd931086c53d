/*
 * Bundles seven integer audio settings into a JCE struct. WriteTo emits them at tags 0 to 6 in
 * declaration order, ReadFrom restores the same tags, and Display prints each one under its name.
 * Unlike the other structs here, every field starts at -1 instead of 0, so -1 is the value carried
 * for any setting a caller leaves unassigned.
 */
using System;
using System.Text;
using Wup.Jce;

namespace RalsaVel
{
    public sealed class AudioOp : JceStruct
    {
        public AudioOp()
        {
        }
        /// <summary>
        /// -1 is the initial value here and in every field below. A caller that sets only iVolume
        /// to 50 still sends -1 at tags 1 through 6.
        /// </summary>
        private int _iVolume = -1;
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
        private int _iMaiVolume = -1;
        public int iMaiVolume
        {
            get
            {
                return _iMaiVolume;
            }
            set
            {
                _iMaiVolume = value;
            }
        }
        private int _iMicEnhance = -1;
        public int iMicEnhance
        {
            get
            {
                return _iMicEnhance;
            }
            set
            {
                _iMicEnhance = value;
            }
        }
        private int _iAEC = -1;
        public int iAEC
        {
            get
            {
                return _iAEC;
            }
            set
            {
                _iAEC = value;
            }
        }
        private int _iDenoise = -1;
        public int iDenoise
        {
            get
            {
                return _iDenoise;
            }
            set
            {
                _iDenoise = value;
            }
        }
        private int _iEnableKalaok = -1;
        public int iEnableKalaok
        {
            get
            {
                return _iEnableKalaok;
            }
            set
            {
                _iEnableKalaok = value;
            }
        }
        private int _iKalaokStrengthen = -1;
        public int iKalaokStrengthen
        {
            get
            {
                return _iKalaokStrengthen;
            }
            set
            {
                _iKalaokStrengthen = value;
            }
        }

        #region Serialization/Deserialization
        /// <summary>
        /// Tag numbers follow property order: iVolume 0, iMaiVolume 1, iMicEnhance 2, iAEC 3,
        /// iDenoise 4, iEnableKalaok 5, iKalaokStrengthen 6. A receiver matches fields by tag, so a
        /// new field has to take tag 7; shifting these numbers would break existing readers.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iVolume, 0);
            _os.Write(this.iMaiVolume, 1);
            _os.Write(this.iMicEnhance, 2);
            _os.Write(this.iAEC, 3);
            _os.Write(this.iDenoise, 4);
            _os.Write(this.iEnableKalaok, 5);
            _os.Write(this.iKalaokStrengthen, 6);
        }

        /// <summary>
        /// Each optional read passes the property's current value along with the tag and casts the
        /// result to int. On a fresh instance that current value is -1.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iVolume = (int)_is.Read(this.iVolume, 0, false);
            this.iMaiVolume = (int)_is.Read(this.iMaiVolume, 1, false);
            this.iMicEnhance = (int)_is.Read(this.iMicEnhance, 2, false);
            this.iAEC = (int)_is.Read(this.iAEC, 3, false);
            this.iDenoise = (int)_is.Read(this.iDenoise, 4, false);
            this.iEnableKalaok = (int)_is.Read(this.iEnableKalaok, 5, false);
            this.iKalaokStrengthen = (int)_is.Read(this.iKalaokStrengthen, 6, false);
        }
        #endregion

        #region ICloneable
        #endregion

        #region Object Reflection
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iVolume, "iVolume");
            _ds.Display(this.iMaiVolume, "iMaiVolume");
            _ds.Display(this.iMicEnhance, "iMicEnhance");
            _ds.Display(this.iAEC, "iAEC");
            _ds.Display(this.iDenoise, "iDenoise");
            _ds.Display(this.iEnableKalaok, "iEnableKalaok");
            _ds.Display(this.iKalaokStrengthen, "iKalaokStrengthen");
        }

        #endregion
    }
}
