/*
 * Holds the three strings for a video cover in a provider list: a cover image, a first-frame image
 * and an M3U8 playback URL. All three default to empty and travel under tags 0 to 2 in WriteTo and
 * ReadFrom. Display lists them by name.
 */
namespace ZENTERIX
{
    /// <summary>
    /// ACPCMasterListItem keeps a list of these as vCoverVideoInfo under its tag 3.
    /// </summary>
    public sealed class ACPCMaterListVideoCover : Wup.Jce.JceStruct
    {
        private string _sCover = "";
        private string _sFirstFrame = "";
        /// <summary>
        /// sM3u8Url is stored as given; nothing here checks that it is a URL.
        /// </summary>
        private string _sM3u8Url = "";

        /// <summary>
        /// 封面
        /// </summary>
        public string sCover
        {
            get
            {
                return _sCover;
            }
            set
            {
                _sCover = value;
            }
        }

        /// <summary>
        /// 首帧
        /// </summary>
        public string sFirstFrame
        {
            get
            {
                return _sFirstFrame;
            }
            set
            {
                _sFirstFrame = value;
            }
        }

        /// <summary>
        /// 播放地址
        /// </summary>
        public string sM3u8Url
        {
            get
            {
                return _sM3u8Url;
            }
            set
            {
                _sM3u8Url = value;
            }
        }
        /// <summary>
        /// Every member is a string, so each Write call uses the overload with the trailing true
        /// argument.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sCover, 0, true);
            _os.Write(this.sFirstFrame, 1, true);
            _os.Write(this.sM3u8Url, 2, true);
        }

        /// <summary>
        /// Reads tags 0 to 2 back into the same three properties that WriteTo sent them from.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sCover = _is.Read(this.sCover, 0, false);
            this.sFirstFrame = _is.Read(this.sFirstFrame, 1, false);
            this.sM3u8Url = _is.Read(this.sM3u8Url, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sCover, "sCover");
            _ds.Display(this.sFirstFrame, "sFirstFrame");
            _ds.Display(this.sM3u8Url, "sM3u8Url");
        }

    }
}
