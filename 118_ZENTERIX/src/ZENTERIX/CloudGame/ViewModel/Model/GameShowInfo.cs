using Wup.Jce;

namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// A game as the list shows it; UpdateRoomInfo carries it to the room. Tags follow the members' order.
    /// </summary>
    public class GameShowInfo : JceStruct
    {
        public string sGame { get; set; } = "";
        public string sDesc { get; set; } = "";
        public string sUri { get; set; } = "";
        public string sGameId { get; set; } = "";
        public int iMouseType { get; set; }
        public int iGameType { get; set; }
        public string sCornerDesc { get; set; } = "";
        public int iMultiplayerNum { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGame = _is.Read(this.sGame, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.sUri = _is.Read(this.sUri, 2, false);
            this.sGameId = _is.Read(this.sGameId, 3, false);
            this.iMouseType = _is.Read(this.iMouseType, 4, false);
            this.iGameType = _is.Read(this.iGameType, 5, false);
            this.sCornerDesc = _is.Read(this.sCornerDesc, 6, false);
            this.iMultiplayerNum = _is.Read(this.iMultiplayerNum, 7, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGame, 0, false);
            _os.Write(this.sDesc, 1, false);
            _os.Write(this.sUri, 2, false);
            _os.Write(this.sGameId, 3, false);
            _os.Write(this.iMouseType, 4);
            _os.Write(this.iGameType, 5);
            _os.Write(this.sCornerDesc, 6, false);
            _os.Write(this.iMultiplayerNum, 7);
        }
    }
}
