/*
 * Holds the fields for opening a video page as a Jce struct, with each field bound to a fixed tag
 * from 0 to 5. ReadFrom and WriteTo use the same tag for each field, so a written struct reads
 * back unchanged.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    internal class EnterVideoPage : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional and is given the current value, so a missing tag keeps the
            // default; for example, GameID stays -104.
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            VideoUrls = _is.Read(VideoUrls, 2, false);
            Vid = _is.Read(Vid, 3, false);
            ShowWeb = _is.Read(ShowWeb, 4, false);
            FromScene = _is.Read(FromScene, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0, true);
            _os.Write(GameID, 1);
            _os.Write(VideoUrls, 2, true);
            _os.Write(Vid, 3);
            _os.Write(ShowWeb, 4);
            _os.Write(FromScene, 5);
        }

        public string GameName { get; set; } = "视频";

        public int GameID { get; set; } = -104;

        public string VideoUrls { get; set; } = "";

        public long Vid { get; set; }

        public int ShowWeb { get; set; }

        public int FromScene { get; set; }
    }
}
