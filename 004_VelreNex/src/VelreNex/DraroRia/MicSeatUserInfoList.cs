/*
 * Holds the mic-seat list as a single JCE tag 0 whose elements are MicSeatUserInfo structs.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.DraroRia
{
    /// <summary>
    /// 麦位列表
    /// </summary>
    public class MicSeatUserInfoList : JceStruct
    {
        /// <summary>
        /// 麦位列表
        /// </summary>
        public List<MicSeatUserInfo> vUserList { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is missing from the stream, vUserList keeps its current value, which is
            // null on a new instance.
            vUserList = (List<MicSeatUserInfo>)_is.Read(vUserList, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vUserList, 0);
        }
    }
}
