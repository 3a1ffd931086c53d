using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 晒屏回复包
    /// </summary>
    public sealed class SelectOnTVBarrageRsp : JceStruct
    {
        #region 字段
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iRet;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iRemainingNum;
        #endregion

        #region 属性
        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>see OnTVErr</para>
        /// </summary>
        public int iRet
        {
            // This holds an OnTVErr code as a plain int. A reply that omits tag 0 leaves it at 0.
            get { return _iRet; }
            set { _iRet = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>剩余晒屏次数</para>
        /// </summary>
        public int iRemainingNum
        {
            get { return _iRemainingNum; }
            set { _iRemainingNum = value; }
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="_os"></param>
        public override void WriteTo(JceOutputStream _os)
        {
            // iRet stays at tag 0 and iRemainingNum at tag 1, matching ReadFrom and the sender.
            _os.Write(iRet, 0);
            _os.Write(iRemainingNum, 1);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="_is"></param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are optional. A reply missing tag 1 leaves iRemainingNum at 0 on a fresh
            // object, which looks the same as having no tries left.
            iRet = _is.Read(iRet, 0, false);
            iRemainingNum = _is.Read(iRemainingNum, 1, false);
        }

        /// <summary>
        /// 获取对象的可读字符串
        /// </summary>
        /// <param name="_os"></param>
        /// <param name="_level"></param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
            _ds.Display(iRemainingNum, "iRemainingNum");
        }
        #endregion
    }
}
