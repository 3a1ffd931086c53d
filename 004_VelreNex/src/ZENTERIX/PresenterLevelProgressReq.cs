/*
 * Request body for a presenter's level progress: a caller identity struct at tag 0 and the
 * presenter id at tag 1.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// <para>主播的信息请求，返回其等级相关的数据::GetPresenterLevelProgress</para>
    /// </summary>
    public sealed class PresenterLevelProgressReq : JceStruct
    {
        /// <summary>
        /// This auto-property has no initializer, so it is null until it is set or read. WriteTo
        /// passes it unchanged, cast to JceStruct.
        /// </summary>
        public UserId tId
        {
            get; set;
        }

        // 主播ID
        public long lPid
        {
            get => _lPid;
            set { _lPid = value; }
        }
        long _lPid = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is given as the fallback, and the generic read's result is cast back
            // to UserId.
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }
    }

}
