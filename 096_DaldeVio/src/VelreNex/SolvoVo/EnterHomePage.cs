using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Home page request; GameID -102 is shared with EnterHomePageShortPlay.
    /// </summary>
    public class EnterHomePage : JceStruct
    {
        public string GameName { get; set; } = "首页";
        public int GameID { get; set; } = -102;
        public bool bStartHide { get; set; } = false;
        /// <summary>
        /// Defaults to true, so playback starts unless the sender writes false.
        /// </summary>
        public bool bStartAutoPlay { get; set; } = true;
        public bool bIsLoadForStartHistory { get; set; } = false;
        public bool bForceRefresh { get; set; } = false;

        /// <summary>
        /// An absent tag keeps the property default, so a bare message means shown, auto-playing,
        /// no forced refresh.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            bStartHide = _is.Read(bStartHide, 2, false);
            bStartAutoPlay = _is.Read(bStartAutoPlay, 3, false);
            bIsLoadForStartHistory = _is.Read(bIsLoadForStartHistory, 4, false);
            bForceRefresh = _is.Read(bForceRefresh, 5, false);
        }

        /// <summary>
        /// Tags 0 to 5 must stay the same on both sides.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0);
            _os.Write(GameID, 1);
            _os.Write(bStartHide, 2);
            _os.Write(bStartAutoPlay, 3);
            _os.Write(bIsLoadForStartHistory, 4);
            _os.Write(bForceRefresh, 5);
        }
    }
}
