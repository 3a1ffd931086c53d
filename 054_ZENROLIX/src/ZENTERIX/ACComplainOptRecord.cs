/*
 * Records one user's choice in a complaint, a uid and an option code, and serializes the pair as
 * Jce tags 0 and 1. ACComplainInfo keeps these records in its history map keyed by uid.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 申诉选择记录结构体
    /// </summary>
    public sealed class ACComplainOptRecord : Wup.Jce.JceStruct
    {
        private long _lUid;
        
        /// <summary>
        /// Property: lUid
        /// Metadata: 
        /// 用户uid
        /// </summary>
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        
        /// <summary>
        /// iOpt is a plain int: the setter accepts values outside the listed codes and they pass
        /// through serialization unchanged.
        /// </summary>
        private int _iOpt;
        
        /// <summary>
        /// Property: iOpt
        /// Metadata: 
        /// 0代表无；1：账号封禁；2：账号异常；3：有申诉 4：拒绝仲裁
        /// </summary>
        public int iOpt
        {
            get
            {
                return this._iOpt;
            }
            set
            {
                this._iOpt = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.iOpt, 1);
        }
        
        /// <summary>
        /// Reading falls back to the current values, so a record missing tag 1 keeps iOpt at 0 on a
        /// new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iOpt = _is.Read(this.iOpt, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iOpt, "iOpt");
        }
    }
}
