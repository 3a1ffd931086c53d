/*
 * Message structs for voco rooms, serialized with Wup.Jce. They cover entering a room by user id
 * or by room id, the visibility and labels of the voco entry tabs, and the start arguments. In
 * each struct, ReadFrom and WriteTo use the same numeric tags, and reads pass the not-required
 * flag so absent tags keep the current value.
 */
using Wup.Jce;

namespace VelreNex.Voco
{
    //通过Uid打开房间
    public class EnterVocoByUid : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
        //主播
        public long lUid { get; set; } = -1;
    }

    //通过RoomId打开房间
    public class EnterVocoByRoomId : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            lRoomId = _is.Read(lRoomId, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomId, 0);
        }
        /// <summary>
        /// Defaults to -1, so a message with no room id assigned carries -1.
        /// </summary>
        public long lRoomId { get; set; } = -1;
    }

    public class ShowVocoEntry : JceStruct
    {
        //是否显示
        public bool bShow { get; set; }
        //观众入口名
        public string AudienceTabName { get; set; }
        //主播入口名
        public string AnchorTabName { get; set; }
        //直播间入口名
        public string LiveRoomTabName { get; set; }
        //直播间是否显示
        public bool bLiveRoomShow { get; set; }
        /// <summary>
        /// The five fields are read at tags 0 to 4 in declaration order. The three tab names have
        /// no initial value and stay null when their tags are missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        { 
            bShow = _is.Read(bShow, 0, false);
            AudienceTabName = _is.Read(AudienceTabName, 1, false);
            AnchorTabName = _is.Read(AnchorTabName, 2, false);
            LiveRoomTabName = _is.Read(LiveRoomTabName, 3, false);
            bLiveRoomShow = _is.Read(bLiveRoomShow, 4, false);
        }

        /// <summary>
        /// Tags here mirror ReadFrom exactly; the two bools sit at tags 0 and 4, with the three
        /// names between them.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
            _os.Write(AudienceTabName, 1, false);
            _os.Write(AnchorTabName, 2, false);
            _os.Write(LiveRoomTabName, 3, false);
            _os.Write(bLiveRoomShow, 4);
        }

    }

    /// <summary>
    /// Eight start arguments at tags 0 to 7. Every string defaults to "", and the room id, uid and
    /// token type start at 0.
    /// </summary>
    public class StartArgs : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            sPipeName = _is.Read(sPipeName, 0, false);
            lRoomId = _is.Read(lRoomId, 1, false);
            lUid = _is.Read(lUid, 2, false);
            sToken = _is.Read(sToken, 3, false);
            iTokenType = _is.Read(iTokenType, 4, false);
            sOnceToken = _is.Read(sOnceToken, 5, false);
            sMid = _is.Read(sMid, 6, false);
            sCha = _is.Read(sCha, 7, false);
        }
        /// <summary>
        /// The field order must match ReadFrom. For example, sToken at tag 3 is followed by
        /// iTokenType at tag 4 and sOnceToken at tag 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sPipeName, 0, false);
            _os.Write(lRoomId, 1);
            _os.Write(lUid, 2);
            _os.Write(sToken, 3, false);
            _os.Write(iTokenType, 4);
            _os.Write(sOnceToken, 5, false);
            _os.Write(sMid, 6, false);
            _os.Write(sCha, 7, false);
        }
        public string sPipeName { get; set; } = "";
        public long lRoomId { get; set; }
        public long lUid { get; set; }
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sOnceToken { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sCha { get; set; } = "";
    }


}
