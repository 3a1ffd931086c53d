/*
 * Carries a 64-bit push id at tag 0 and an integer source type at tag 1, mirrored in ReadFrom and
 * WriteTo.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class ShowTrayRedPoint : JceStruct
    {
        // 告知互娱行为，在托盘显示红点
        public long lPushId { get; set; }
        /// <summary>
        /// Written after lPushId so the tags stay in ascending order.
        /// </summary>
        public int iSourceType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lPushId = _is.Read(lPushId, 0, false);
            iSourceType = _is.Read(iSourceType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPushId, 0);
            _os.Write(iSourceType, 1);
        }
    }
}
