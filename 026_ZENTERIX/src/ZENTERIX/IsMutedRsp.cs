#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

namespace ZENTERIX
{
    /// <summary>
    ///对象定义
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class IsMutedRsp : global::Wup.Jce.JceStruct
    {
        public bool bMuted
        {
            get
            {
                return _bMuted;
            }
            set
            {
                _bMuted = value;
            }
        }
        private bool _bMuted;
        public int iMutedTime
        {
            get
            {
                return _iMutedTime;
            }
            set
            {
                _iMutedTime = value;
            }
        }
        private int _iMutedTime;
        /// <summary>
        /// Stored as a long, unlike iMutedTime, which is an int; the code gives neither a unit.
        /// </summary>
        public long lAutoUnmutedTime
        {
            get
            {
                return _lAutoUnmutedTime;
            }
            set
            {
                _lAutoUnmutedTime = value;
            }
        }
        private long _lAutoUnmutedTime;
        public int iMutedType
        {
            get
            {
                return _iMutedType;
            }
            set
            {
                _iMutedType = value;
            }
        }
        private int _iMutedType;
        /// <summary>
        /// Each value goes out under a fixed tag: bMuted 0, iMutedTime 1, lAutoUnmutedTime 2,
        /// iMutedType 3. Renumbering a tag breaks reading by a peer that uses the current
        /// numbering.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.bMuted, 0);
            _os.Write(this.iMutedTime, 1);
            _os.Write(this.lAutoUnmutedTime, 2);
            _os.Write(this.iMutedType, 3);
        }

        /// <summary>
        /// Each read passes the field's present value, its tag and false as the required flag, and
        /// the result is stored back into the same property.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.bMuted = _is.Read(this.bMuted, 0, false);
            this.iMutedTime = _is.Read(this.iMutedTime, 1, false);
            this.lAutoUnmutedTime = _is.Read(this.lAutoUnmutedTime, 2, false);
            this.iMutedType = _is.Read(this.iMutedType, 3, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(bMuted, "bMuted");
            _disp.Display(iMutedTime, "iMutedTime");
            _disp.Display(lAutoUnmutedTime, "lAutoUnmutedTime");
            _disp.Display(iMutedType, "iMutedType");
        }
    }
}
