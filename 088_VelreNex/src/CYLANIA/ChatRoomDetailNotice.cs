using System.Collections.Generic;
using Wup.Jce;

namespace CYLANIA
{
    /// <summary>
    /// Room detail pushed to its members (EChatRoomDetailNotice): the room data map and the members.
    /// Tags and the member element guessed; the room (130) reads mpRoomData and the member count.
    /// </summary>
    public sealed class ChatRoomDetailNotice : JceStruct
    {
        public ChatRoomInfo tRoomInfo { get; set; } = new ChatRoomInfo();
        public List<BizUserId> vMember { get; set; } = new List<BizUserId>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRoomInfo, 0);
            _os.Write(vMember, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tRoomInfo = (ChatRoomInfo)_is.Read(tRoomInfo, 0, false);
            vMember = (List<BizUserId>)_is.Read(vMember, 1, false);
        }
    }

    public sealed class ChatRoomInfo : JceStruct
    {
        public Dictionary<string, string> mpRoomData { get; set; } = new Dictionary<string, string>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mpRoomData, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            mpRoomData = (Dictionary<string, string>)_is.Read(mpRoomData, 0, false);
        }
    }
}
