using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// GameName starts as "赛事直播", so a message without tag 1 keeps that name.
    /// </summary>
    public class EnterMatch : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iLastGameId = _is.Read(iLastGameId, 0, false);
            GameName = _is.Read(GameName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLastGameId, 0);
            _os.Write(GameName, 1, true);
        }

        public int iLastGameId { get; set; }

        public string GameName { get; set; } = "赛事直播";
    }
}
