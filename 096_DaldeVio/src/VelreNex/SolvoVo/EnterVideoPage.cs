using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// Video page request; GameID defaults to -104.
    /// </summary>
    public class EnterVideoPage : JceStruct
    {
        public string GameName { get; set; } = "视频";
        public int GameID { get; set; } = -104;
        public string VideoUrls { get; set; } = "";
        public long Vid { get; set; } = 0;
        public int FromScene { get; set; } = 0;
        /// <summary>
        /// VideoType defaults to 1, not 0, when tag 5 is absent.
        /// </summary>
        public int VideoType { get; set; } = 1;
        public string TraceId { get; set; } = "";

        /// <summary>
        /// Tags 0 to 6 must mirror WriteTo; an absent tag keeps the defaults listed above.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            GameName = _is.Read(GameName, 0, false);
            GameID = _is.Read(GameID, 1, false);
            VideoUrls = _is.Read(VideoUrls, 2, false);
            Vid = _is.Read(Vid, 3, false);
            FromScene = _is.Read(FromScene, 4, false);
            VideoType = _is.Read(VideoType, 5, false);
            TraceId = _is.Read(TraceId, 6, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameName, 0);
            _os.Write(GameID, 1);
            _os.Write(VideoUrls, 2);
            _os.Write(Vid, 3);
            _os.Write(FromScene, 4);
            _os.Write(VideoType, 5);
            _os.Write(TraceId, 6);
        }
    }
}
