/*
 * Defines two Jce-encoded structs. One reports a package name, an enum state and a float progress.
 * The other carries a URL string, an int show type and a width and height. Each class writes and
 * reads the same fixed tags.
 */
using Wup;
using Wup.Jce;



namespace VelreNex.GameStation
{
    public class GameStateChanged : JceStruct
    {
        public string sPackageName { get; set; }
        public GameState eGameState { get; set; }
        public float fDownloadProgress { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sPackageName = _is.Read(this.sPackageName, 0, false);
            // The enum travels as an int on tag 1. The current state is cast to int as the
            // fallback, and the result is cast back, so any int arrives unchecked against
            // GameState's members.
            this.eGameState = ((GameState)(_is.Read((int)this.eGameState, 1, false)));
            this.fDownloadProgress = _is.Read(this.fDownloadProgress, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPackageName, 0, true);
            _os.Write((int)this.eGameState, 1);
            _os.Write(this.fDownloadProgress, 2);

        }

    }

    public class GsAdShow : JceStruct
    {
        /// <summary>
        /// The URLs travel as one string on tag 0. The show type, width and height are ints on tags
        /// 1 to 3, all starting at 0.
        /// </summary>
        public string sUrls { get; set; } = "";
        public int iShowType { get; set; }
        public int iWidth { get; set; }
        public int iHeight { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrls = _is.Read(this.sUrls, 0, false);
            this.iShowType = _is.Read(this.iShowType, 1, false);
            this.iWidth = _is.Read(this.iWidth, 2, false);
            this.iHeight = _is.Read(this.iHeight, 3, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrls, 0, true);
            _os.Write(this.iShowType, 1);
            _os.Write(this.iWidth, 2);
            _os.Write(this.iHeight, 3);

        }

    }

}
