using Wup.Jce;

namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// The running game's stream room and server, from the start answer. Tags follow the members' order.
    /// </summary>
    public class GameRunInfo : JceStruct
    {
        public int AppId { get; set; }
        public string RoomId { get; set; } = "";
        public string ServerIp { get; set; } = "";
        public int ServerPort { get; set; }
        public int iHeartBeatInterval { get; set; }
        public long SessionId { get; set; }
        public long Uid { get; set; }
        public int iMouseType { get; set; }
        public int iMaxPlayerNum { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.AppId = _is.Read(this.AppId, 0, false);
            this.RoomId = _is.Read(this.RoomId, 1, false);
            this.ServerIp = _is.Read(this.ServerIp, 2, false);
            this.ServerPort = _is.Read(this.ServerPort, 3, false);
            this.iHeartBeatInterval = _is.Read(this.iHeartBeatInterval, 4, false);
            this.SessionId = _is.Read(this.SessionId, 5, false);
            this.Uid = _is.Read(this.Uid, 6, false);
            this.iMouseType = _is.Read(this.iMouseType, 7, false);
            this.iMaxPlayerNum = _is.Read(this.iMaxPlayerNum, 8, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AppId, 0);
            _os.Write(this.RoomId, 1, false);
            _os.Write(this.ServerIp, 2, false);
            _os.Write(this.ServerPort, 3);
            _os.Write(this.iHeartBeatInterval, 4);
            _os.Write(this.SessionId, 5);
            _os.Write(this.Uid, 6);
            _os.Write(this.iMouseType, 7);
            _os.Write(this.iMaxPlayerNum, 8);
        }
    }
}
