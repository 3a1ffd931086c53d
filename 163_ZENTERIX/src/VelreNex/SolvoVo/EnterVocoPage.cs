/*
 * Two-field message with a display name at tag 0 and a game id at tag 1. Unless they are set or
 * read, they keep the defaults 主播回放 and -103.
 */
using Wup.Jce;
namespace VelreNex.SolvoVo
{
    class EnterVocoPage : JceStruct
    {
        public string GameName { get; set; } = "主播回放";
        public int GameID { get; set; } = -103;

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0, true);
            _os.Write(GameID, 1);
        }
    }
}
