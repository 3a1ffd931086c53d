/*
 * Two one-field messages for entering VOCO, one by anchor uid and one by room id, each as optional
 * JCE tag 0. Both ids start at -1, so a new instance, or a read that misses the tag, carries -1
 * rather than 0.
 */
using Wup.Jce;

namespace VelreNex.Voco
{
    public class EnterVocoByUid : JceStruct
    {
        /// <summary>
        /// 主播id
        /// </summary>
        public long lUid { get; set; } = -1;

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
        #endregion
    }

    /// <summary>
    /// Same layout as EnterVocoByUid, with the room id at tag 0 as a long.
    /// </summary>
    public class EnterVocoByRoomId : JceStruct
    {
        /// <summary>
        /// 房间id
        /// </summary>
        public long lRoomId { get; set; } = -1;

        #region JceStruct
        public override void ReadFrom(JceInputStream _is)
        {
            lRoomId = _is.Read(lRoomId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomId, 0);
        }
        #endregion
    }
}
