/*
 * Carries the reply to a badge continue request as a Jce struct: result code, the fan's user ID,
 * the badge ID, a V flag and the V expiry timestamp. WriteTo puts the five fields at tags 0 to 4,
 * ReadFrom reads them back from the same tags in the same order, and Display prints them by name
 * for logging.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 继续使用徽章
    /// </summary>
    public sealed class SetBadgeVRsp : JceStruct
    {
        private Int32 _iRet = 0;

        /// <summary>
        /// 必须
        /// </summary>
        public Int32 iRet
        {
            get { return _iRet; }
            set { _iRet = value; }
        }

        private Int64 _lFansUid = 0;

        /// <summary>
        /// 必须, 设置有继续操作的当前用户UID
        /// </summary>
        public Int64 lFansUid
        {
            get { return _lFansUid; }
            set { _lFansUid = value; }
        }

        private Int64 _lBadgeId = 0;

        /// <summary>
        /// 必须，继续当前等级的徽章 徽章Id
        /// </summary>
        public Int64 lBadgeId
        {
            get { return _lBadgeId; }
            set { _lBadgeId = value; }
        }

        /// <summary>
        /// Starts at -1 rather than 0, so an instance whose iVFlag is never set writes -1 at tag 3.
        /// </summary>
        private Int32 _iVFlag = -1;

        /// <summary>
        /// 前有效值为 0 或 -1，不填或填为-1不改变状态
        /// </summary>
        public Int32 iVFlag
        {
            get { return _iVFlag; }
            set { _iVFlag = value; }
        }

        private Int64 _lVExpiredTS = 0;

        /// <summary>
        /// V标过期时间
        /// </summary>
        public Int64 lVExpiredTS
        {
            get { return _lVExpiredTS; }
            set { _lVExpiredTS = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_iRet, 0);
            _os.Write(_lFansUid, 1);
            _os.Write(_lBadgeId, 2);
            _os.Write(_iVFlag, 3);
            _os.Write(_lVExpiredTS, 4);
        }

        /// <summary>
        /// Every read passes false as the required flag, so a tag absent from the input leaves that
        /// field at its current value; for example, iVFlag stays -1 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            _iRet = _is.Read(_iRet, 0, false);
            _lFansUid = _is.Read(_lFansUid, 1, false);
            _lBadgeId = _is.Read(_lBadgeId, 2, false);
            _iVFlag = _is.Read(_iVFlag, 3, false);
            _lVExpiredTS = _is.Read(_lVExpiredTS, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_iRet, "iRet");
            _ds.Display(_lFansUid, "lFansUid");
            _ds.Display(_lBadgeId, "lBadgeId");
            _ds.Display(_iVFlag, "iVFlag");
            _ds.Display(_lVExpiredTS, "lVExpiredTS");
        }
    }
}
