/*
 * Carries a name, a game id and a byte list under tags 0, 1 and 2. The id shares EnterHomePage's
 * default of -102, while the name default differs.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class EnterHomePageShortPlay : JceStruct
    {
        public string GameName { get; set; } = "播放短剧";
        public int GameID { get; set; } = -102;
        /// <summary>
        /// Has no initializer, so this byte list is null until it is decoded or assigned.
        /// </summary>
        public List<byte> vRetMiniProgramData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            vRetMiniProgramData = _is.Read(vRetMiniProgramData, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0);
            _os.Write(GameID, 1);
            _os.Write(vRetMiniProgramData, 2);
        }
    }
}
