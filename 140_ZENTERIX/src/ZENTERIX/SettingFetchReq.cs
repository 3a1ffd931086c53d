/*
 * Builds a request for setting items: the user, an optional list of setting keys and a cache
 * switch, at tags 0, 1 and 2. ReadFrom reads them in that order, and Display prints each one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// Setting通用模块
    /// </summary>
    public sealed class SettingFetchReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// Has no initializer, so a request built without keys carries a null list.
        /// </summary>
        public List<String> vKeys { get; set; } //默认缺省

        /// <summary>
        /// Sent at tag 2; because the read is optional, it stays true after ReadFrom if the input
        /// lacks that tag.
        /// </summary>
        private Boolean _bEnableCached = true;

        ///<summary>
        /// 是否启动本地cache缓存，默认开启，此时携带version发起列表更新
        ///</summary>
        public Boolean bEnableCached
        {
            get { return _bEnableCached; }
            set { _bEnableCached = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(vKeys, 1);
            _os.Write(_bEnableCached, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            vKeys = (List<String>)_is.Read(vKeys, 1, false);
            _bEnableCached = _is.Read(_bEnableCached, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(vKeys, "vKeys");
            _ds.Display(_bEnableCached, "bEnableCached");
        }
    }
}
