/*
 * Carries a generic result, a numeric return code plus a text description, and moves it to and
 * from a Jce stream. WriteTo emits iRet under tag 0 and sDes under tag 1, and ReadFrom reads the
 * same tags in the same order. Display renders both fields into a StringBuilder. The tag numbers
 * are the wire contract and must stay in step with the peer.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 通用接口的通用返回
    /// </summary>
    public sealed class ACCommRsp : Wup.Jce.JceStruct
    {
        private int _iRet;
        
        /// <summary>
        /// Property: iRet
        /// Metadata: 
        /// 0:成功 其他为失败
        /// </summary>
        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }
        
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh response always has a string on
        /// hand for WriteTo and Display.
        /// </summary>
        private string _sDes = "";
        
        /// <summary>
        /// Property: sDes
        /// Metadata: 
        /// 错误描述
        /// </summary>
        public string sDes
        {
            get
            {
                return this._sDes;
            }
            set
            {
                this._sDes = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sDes, 1, false);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read is given the field's current value as the fallback, so a message without
            // tag 1 leaves sDes at its initial value.
            this.iRet = _is.Read(this.iRet, 0, false);
            this.sDes = _is.Read(this.sDes, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.sDes, "sDes");
        }
    }
}
