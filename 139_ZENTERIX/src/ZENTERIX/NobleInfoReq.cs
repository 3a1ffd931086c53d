using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class NobleInfoReq : JceStruct
    {
        /**
         * 统一用户ID
         */
        public UserId tUserId { get; set; }

        /**
         * [S]不使用缓存, 默认使用缓存（false）；如果设置为true则不使用缓存
         * <br>
         * 参考值：false
         */
        private int _iNoCache  = 0;

        /**
         * [S]用户Uid， 优先取 tId.lUid 和 tUserId.sAVSId。如 tId.lUid 和 tUserId.sAVSId 都没提供，再取 lUid 字段
         */
        private long _lUid  = 0;

        public int iNoCache
        {
            get
            {
                return this._iNoCache;
            }
            set
            {
                this._iNoCache = value;
            }
        }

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
        /// Tag 0 holds the nested UserId and tag 2 the plain uid. iNoCache is an int flag at tag 1,
        /// although its comment speaks of true and false.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tUserId, 0);
            _os.Write(this._iNoCache, 1);
            _os.Write(this._lUid, 2);
        }

        /// <summary>
        /// Tags here must mirror WriteTo one for one. Each read is optional and falls back to the
        /// value already held.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tUserId = (UserId) _is.Read<UserId>(this.tUserId, 0, false);
            this.iNoCache = _is.Read(this.iNoCache, 1, false);
            this.lUid = _is.Read(this.lUid, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(this.tUserId, "tUserId");
            _ds.Display(this._iNoCache, "iNoCache");
            _ds.Display(this._lUid, "lUid");
        }

        public NobleInfoReq() {}
    }
}
