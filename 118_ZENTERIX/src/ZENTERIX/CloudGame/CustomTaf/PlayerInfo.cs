/*
 * Jce struct for one player: the uid, nickname, avatar and player type under tags 0 to 3. It is
 * the element type of the player list in UpdateRoomInfo.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    public class PlayerInfo : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.PlayerInfo.lUid
        /// </summary>
        public long lUid { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.PlayerInfo.sNick
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.PlayerInfo.sAvatar
        /// </summary>
        public string sAvatar { get; set; } = "";

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.PlayerInfo.ePlayerType
        /// </summary>
        public PlayerType ePlayerType { get; set; }

        /// <summary>
        /// All four tags are read as required. The enum goes over the wire as an int and is cast
        /// back. Any int is accepted, even one that PlayerType does not define.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, true);
            this.sNick = _is.Read(this.sNick, 1, true);
            this.sAvatar = _is.Read(this.sAvatar, 2, true);
            this.ePlayerType = (PlayerType) _is.Read((int) this.ePlayerType, 3, true);
        }

        /// <summary>
        /// Writes tags 0 through 3 in order, sending ePlayerType as its underlying int.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, false);
            _os.Write(this.sAvatar, 2, false);
            _os.Write((int) this.ePlayerType, 3);
        }
    }
}
