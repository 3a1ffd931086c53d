/*
 * Asks to change a meeting's context map, as a Jce struct. It holds the caller's UserId, a session
 * id that per its comment must equal the current one, a map of keys to add or update and a map of
 * keys to delete. Both maps travel at tags 2 and 3 after the id and session, and ReadFrom restores
 * them in the same order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ModifyMeetingContextReq : JceStruct
    {
        private long _lSessionId;

        /// <summary>
        /// 用户ID
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// SESSIONID必须与当前 一致才可修改成功
        /// </summary>
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }

        /// <summary>
        /// 新增或修改自定义信息
        /// </summary>
        public Dictionary<string, string> mpAddValue { get; set; }

        /// <summary>
        /// 删除自定义信息
        /// </summary>
        public Dictionary<string, string> mpDelValue { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct) tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write((IDictionary) mpAddValue, 2);
            _os.Write((IDictionary) mpDelValue, 3);
        }

        /// <summary>
        /// All four tags are optional on read, so a message without tag 3 leaves mpDelValue as it
        /// was.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            mpAddValue = (Dictionary<string, string>) _is.Read(mpAddValue, 2, false);
            mpDelValue = (Dictionary<string, string>) _is.Read(mpDelValue, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(mpAddValue, "mpAddValue");
            _ds.Display(mpDelValue, "mpDelValue");
        }
    }
}
