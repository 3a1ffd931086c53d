namespace ZENTERIX
{

    /// <summary>
    /// 关注状态信息
    ///</summary>
    public sealed class RelationItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Uid
        /// </summary>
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
        private long _lUid;

        /// <summary>
        /// 关注状态
        /// </summary>
        public int iRelation
        {
            get
            {
                return _iRelation;
            }
            set
            {
                _iRelation = value;
            }
        }
        /// <summary>
        /// The relation state is a raw int with no values defined in this class. It is stored and
        /// sent unchanged.
        /// </summary>
        private int _iRelation;

        /// <summary>
        /// 我关注他时间
        /// </summary>
        public int iSubscribeToTime
        {
            get
            {
                return _iSubscribeToTime;
            }
            set
            {
                _iSubscribeToTime = value;
            }
        }
        /// <summary>
        /// The time fields are 32-bit ints, so any value the peer sends must fit within 2147483647.
        /// </summary>
        private int _iSubscribeToTime;

        /// <summary>
        /// 他关注我时间
        /// </summary>
        public int iSubscribeFromTime
        {
            get
            {
                return _iSubscribeFromTime;
            }
            set
            {
                _iSubscribeFromTime = value;
            }
        }
        private int _iSubscribeFromTime;

        /// <summary>
        /// 拉黑他时间
        /// </summary>
        public int iBlackTime
        {
            get
            {
                return _iBlackTime;
            }
            set
            {
                _iBlackTime = value;
            }
        }
        private int _iBlackTime;

        /// <summary>
        /// 关注&X关系有变化时间
        /// </summary>
        public int iModifyTime
        {
            get
            {
                return _iModifyTime;
            }
            set
            {
                _iModifyTime = value;
            }
        }
        /// <summary>
        /// All four times start at 0 on a new object and keep that value after ReadFrom when their
        /// tag is missing.
        /// </summary>
        private int _iModifyTime;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // lUid is the only long and goes first, at tag 0. The remaining fields are ints at
            // tags 1 to 5.
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each read is optional and falls back to the field's current value, so a stream
            // carrying only tags 0 and 1 leaves all four times at 0 on a fresh instance.
            lUid = _is.Read(lUid, 0, false);
            iRelation = _is.Read(iRelation, 1, false);
            iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            iBlackTime = _is.Read(iBlackTime, 4, false);
            iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iRelation, "iRelation");
            _ds.Display(iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(iBlackTime, "iBlackTime");
            _ds.Display(iModifyTime, "iModifyTime");
        }
    }
}
