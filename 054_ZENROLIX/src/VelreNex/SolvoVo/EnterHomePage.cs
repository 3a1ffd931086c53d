/*
 * Holds a name, a numeric ID and four flags, and converts them to and from a Jce stream under tags
 * 0 through 5.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    class EnterHomePage : JceStruct
    {
        public string GameName { get; set; } = "首页";
        public int GameID { get; set; } = -102;
        public bool bStartHide { get; set; } = false;
        public bool bStartAutoPlay { get; set; } = true;
        public bool bIsLoadForStartHistory { get; set; } = false;
        public bool bForceRefresh { get; set; } = false;
        public override void ReadFrom(JceInputStream _is)
        {
            // Each field is read as not required, with its current value passed as the default, so
            // a missing tag leaves the initializer value in place.
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            bStartHide = _is.Read(bStartHide, 2, false);
            bStartAutoPlay = _is.Read(bStartAutoPlay, 3, false);
            bIsLoadForStartHistory = _is.Read(bIsLoadForStartHistory, 4, false);
            bForceRefresh = _is.Read(bForceRefresh, 5, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // These tags match those in ReadFrom, so a written struct reads back into the same
            // properties.
            _os.Write(GameName, 0, false);
            _os.Write(GameID, 1);
            _os.Write(bStartHide, 2);
            _os.Write(bStartAutoPlay, 3);
            _os.Write(bIsLoadForStartHistory, 4);
            _os.Write(bForceRefresh, 5);
        }
    }
}
