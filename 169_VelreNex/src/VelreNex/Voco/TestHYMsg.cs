/*
 * Declares the JCE message bodies for the Voco module: two single-id entry messages, a
 * tab-visibility message, and a StartArgs structure. EnterVocoByUid and EnterVocoByRoomId default
 * their long id to -1. Because reads are not required, decoding bytes without tag 0 leaves -1 in
 * place instead of 0. This StartArgs uses its own eight-tag layout, tags 0 through 7, and shares
 * only the pipe name at tag 0 with the StartArgs in VelreNex.Mars.
 */
using Wup.Jce;

namespace VelreNex.Voco
{
    public class EnterVocoByUid : Wup.Jce.JceStruct
    {
        public long lUid { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
        }
    }


    public class EnterVocoByRoomId : Wup.Jce.JceStruct
    {
        public long lRoomId { get; set; } = -1;

        public override void ReadFrom(JceInputStream _is)
        {
            lRoomId = _is.Read(lRoomId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lRoomId, 0);
        }
    }


    /// <summary>
    /// Five tags. The three tab-name strings have no initializers and are null until set. The
    /// live-room name and flag sit at tags 3 and 4, after the audience and anchor fields.
    /// </summary>
    public class ShowVocoEntry : Wup.Jce.JceStruct
    {
        public bool bShow { get; set; }
        public string AudienceTabName { get; set; }
        public string AnchorTabName { get; set; }

        public string LiveRoomTabName { get; set; }
        public bool bLiveRoomShow { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
            AudienceTabName = _is.Read(AudienceTabName, 1, false);
            AnchorTabName = _is.Read(AnchorTabName, 2, false);
            LiveRoomTabName = _is.Read(LiveRoomTabName, 3, false);
            bLiveRoomShow = _is.Read(bLiveRoomShow, 4, false);
        }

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
    /// Tags 0 through 7 carry the pipe name, room id, uid, token and its type, then three more
    /// strings. Every string starts empty, so a missing string tag decodes as "" and the longs
    /// default to 0.
    /// </summary>
    public class StartArgs : Wup.Jce.JceStruct
    {
        public string sPipeName { get; set; } = "";
        public long lRoomId { get; set; }
        public long lUid { get; set; }
        public string sToken { get; set; } = "";
        public int iTokenType { get; set; }
        public string sOnceToken { get; set; } = "";
        public string sMid { get; set; } = "";
        public string sCha { get; set; } = "";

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
    }
}
