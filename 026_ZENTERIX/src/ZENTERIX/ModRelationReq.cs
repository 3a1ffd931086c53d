/*
 * Request body of three Jce fields: a nested UserId under tag 0, a long id under tag 1 and an int
 * op under tag 2. The write, read and display methods agree on that order. tId starts null, while
 * the numeric fields start at zero.
 */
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
    public sealed partial class ModRelationReq : global::Wup.Jce.JceStruct
    {
        public UserId tId
        {
            get; set;
        }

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
        public int iOp
        {
            get
            {
                return _iOp;
            }
            set
            {
                _iOp = value;
            }
        }
        private int _iOp;
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
            _os.Write(this.iOp, 2);
        }

        /// <summary>
        /// tId is cast from the object that Read returns, while the numeric reads return their
        /// typed values directly. Each read passes false as the required flag.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
            this.iOp = _is.Read(this.iOp, 2, false);
        }
        
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(tId, "tId");
            _disp.Display(lUid, "lUid");
            _disp.Display(iOp, "iOp");
        }
    }
}
