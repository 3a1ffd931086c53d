/*
 * Carries a request that pairs a user identity and three long identifiers with an OnTVBarrage
 * payload, encoded in the Jce format. WriteTo emits the five members under tags 0 to 4, ReadFrom
 * reads the same tags back as optional fields, and Display lists them in that order. All three
 * must change together.
 */
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 晒屏请求
    /// </summary>
    public sealed class SelectOnTVBarrageReq : JceStruct
    {
        #region 字段
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lOnTVId;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lTid;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lSid;
        #endregion

        #region 属性
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public UserId tUserId { get; set; }

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public long lOnTVId
        {
            get { return _lOnTVId; }
            set { _lOnTVId = value; }
        }

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public OnTVBarrage tBarrage { get; set; }
        #endregion

        #region 重写方法
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="_os"></param>
        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId and tBarrage are nested Jce structures written under tags 0 and 4. As
            // auto-properties without initializers, they stay null until set or read.
            _os.Write(tUserId, 0);
            _os.Write(lOnTVId, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
            _os.Write(tBarrage, 4);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="_is"></param>
        public override void ReadFrom(JceInputStream _is)
        {
            // The reader hands back nested structures as objects, hence the casts. Each call
            // passes the current value as the default kept when its tag is absent.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            // Tag 1 holds lOnTVId here, where OnTVUserReq puts lPid; both requests carry lTid and
            // lSid under tags 2 and 3.
            lOnTVId = _is.Read(lOnTVId, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
            tBarrage = (OnTVBarrage)_is.Read(tBarrage, 4, false);
        }

        /// <summary>
        /// 获取对象的可读字符串
        /// </summary>
        /// <param name="_os"></param>
        /// <param name="_level"></param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lOnTVId, "lOnTVId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(tBarrage, "tBarrage");
        }
        #endregion
    }
}
