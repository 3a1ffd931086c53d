/*
 * Carries a presenter's user id and nickname, written under tags 0 and 1 and read back from the
 * same tags.
 */
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 主播基础信息
    /// </summary>
    class PresenterInfo : JceStruct
    {
        /// <summary>
        /// UID
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string sNick { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = (long)_is.Read(this.lUid, 0, false);
            this.sNick = (string)_is.Read(this.sNick, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
              // The nickname has no initializer, so it is null until assigned or read.
              _os.Write(this.sNick, 1);
        }
    }
}
