/*
 * Carries a request for a TV viewer list: a user identity, three long identifiers and an int
 * support flag, exchanged in the Jce format. WriteTo and ReadFrom handle the five members under
 * the same tags, 0 through 4, and Display prints them in that order by property name. All three
 * methods must change together whenever a member is added, removed or renumbered.
 */
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 请求TV观众列表
    /// </summary>
    public sealed class OnTVUserReq : JceStruct
    {
        #region 字段
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lPid;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lTid;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lSid;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iSupportFlag;
        #endregion

        #region 属性
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public UserId tUserId { get; set; }

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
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
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>兼容旧版本是否支持,0.表示旧版，1.表示新版</para>
        /// </summary>
        public int iSupportFlag
        {
            // The setter stores any int; nothing here limits the value to the two documented
            // cases.
            get { return _iSupportFlag; }
            set { _iSupportFlag = value; }
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="_os"></param>
        public override void WriteTo(JceOutputStream _os)
        {
            // Each value is written under a fixed numeric tag in ascending order, and the receiver
            // matches members by tag. Renumbering one, for example moving lPid from 1 to 2, would
            // make the other side read that value into the wrong field.
            _os.Write(tUserId, 0);
            _os.Write(lPid, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
            _os.Write(iSupportFlag, 4);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="_is"></param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Every member is read as optional (false), with its current value passed in as the
            // default. A message lacking tag 4 therefore leaves iSupportFlag at whatever it held
            // before, which is 0 on a fresh instance.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
            iSupportFlag = _is.Read(iSupportFlag, 4, false);
        }

        /// <summary>
        /// 获取对象的可读字符串
        /// </summary>
        /// <param name="_os"></param>
        /// <param name="_level"></param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // One displayer is built over the caller's builder and level, and each call appends
            // one labelled member.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(iSupportFlag, "iSupportFlag");
        }
        #endregion
    }
}
