/*
 * Request for one page of a week ranking: a user id, lTid, lSid and the page number lPid, sent as
 * Jce tags 0 to 3. WriteTo, ReadFrom and Display keep the same field order, and each read is
 * optional with the current value as its fallback.
 */
using System;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// Description: request数据rank接口上行
    /// </summary>
    public sealed class WeekRankListReq : JceStruct
    {
        /// <summary>
        /// Backing fields only; the properties apply no range checks.
        /// </summary>
        private long _lTid;
        private long _lSid;
        private long _lPid;

        /// <summary>
        /// Description: 用户id
        /// </summary>
        public UserId tUserId { get; set; }

        /// <summary>
        /// Description: 直播id,直播返回100，回放返回0
        /// Range: [1, ]
        /// </summary>
        public long lTid
        {
            get
            {
                return _lTid;
            }
            set
            {
                _lTid = value;
            }
        }

        /// <summary>
        /// Description: 丶id,直播返回0，回放返回100
        /// Range: [1, ]
        /// </summary>
        public long lSid
        {
            get
            {
                return _lSid;
            }
            set
            {
                _lSid = value;
            }
        }

        /// <summary>
        /// Description: 页数，从第几页请求，从1开始
        /// Range: [0, ]
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // tUserId is written as a nested struct at tag 0. The tags here must stay in step with
            // ReadFrom and with the receiving side.
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lPid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read<UserId> gets the current tUserId as the fallback for a missing tag, and the
            // result is cast back to UserId.
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(tUserId, "tUserId");
            d.Display(lTid, "lTid");
            d.Display(lSid, "lSid");
            d.Display(lPid, "lPid");
        }

    }

}
