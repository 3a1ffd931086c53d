/*
 * Describes a mute state as a JCE struct: a flag, a mute time, an automatic unmute time and a
 * type. WriteTo puts them under tags 0 to 3, ReadFrom reads the same tags back as optional, and
 * Display prints them in the same order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class IsMutedRsp : JceStruct {
        public IsMutedRsp() {
        }

        /// <summary>
        /// All four fields start at false or zero, and ReadFrom keeps those values for any tag the
        /// stream lacks.
        /// </summary>
        bool _bMuted = false;
        public bool bMuted {
            get {
                return this._bMuted;
            }
            set {
                this._bMuted = value;
            }
        }
        int _iMutedTime = 0;
        public int iMutedTime {
            get {
                return this._iMutedTime;
            }
            set {
                this._iMutedTime = value;
            }
        }
        /// <summary>
        /// lAutoUnmutedTime is 64-bit while iMutedTime is 32-bit; each cast in ReadFrom matches the
        /// type of the value passed in, because unboxing to a different value type throws
        /// InvalidCastException.
        /// </summary>
        long _lAutoUnmutedTime = 0L;
        public long lAutoUnmutedTime {
            get {
                return this._lAutoUnmutedTime;
            }
            set {
                this._lAutoUnmutedTime = value;
            }
        }
        int _iMutedType = 0;
        public int iMutedType {
            get {
                return this._iMutedType;
            }
            set {
                this._iMutedType = value;
            }
        }
        /// <summary>
        /// Tag order is bMuted 0, iMutedTime 1, lAutoUnmutedTime 2, iMutedType 3, the same as in
        /// ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.bMuted, 0);
            _os.Write(this.iMutedTime, 1);
            _os.Write(this.lAutoUnmutedTime, 2);
            _os.Write(this.iMutedType, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.bMuted = (bool)_is.Read(this.bMuted, 0, false);
            this.iMutedTime = (int)_is.Read(this.iMutedTime, 1, false);
            this.lAutoUnmutedTime = (long)_is.Read(this.lAutoUnmutedTime, 2, false);
            this.iMutedType = (int)_is.Read(this.iMutedType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.bMuted, "bMuted");
            _ds.Display(this.iMutedTime, "iMutedTime");
            _ds.Display(this.lAutoUnmutedTime, "lAutoUnmutedTime");
            _ds.Display(this.iMutedType, "iMutedType");
        }
    }
}
