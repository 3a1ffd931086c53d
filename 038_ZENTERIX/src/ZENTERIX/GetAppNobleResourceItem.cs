/*
 * Describes one noble image resource as a Jce struct: the file URL under tag 0 and the
 * last-modified timestamp under tag 1. GetAppNobleResourceListRsp stores these as the values of
 * its map and decodes each through this ReadFrom.
 */
namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 贵族图片资源
    /// </summary>
    public sealed class GetAppNobleResourceItem : JceStruct
    {
        /// <summary>
        /// 资源图片URL
        /// </summary>
        private string _sFileURL = "";

        /// <summary>
        /// 该图片最后修改时间
        /// </summary>
        private long _lTimeStamp;

        /// <summary>
        /// Gets or sets 资源图片URL
        /// </summary>
        public string sFileURL
        {
            get
            {
                return this._sFileURL;
            }

            set
            {
                this._sFileURL = value;
            }
        }

        /// <summary>
        /// Gets or sets 该图片最后修改时间
        /// </summary>
        public long lTimeStamp
        {
            get
            {
                return this._lTimeStamp;
            }

            set
            {
                this._lTimeStamp = value;
            }
        }

        /// <summary>
        /// The URL is written under tag 0 and the timestamp under tag 1, matching ReadFrom;
        /// changing either number breaks decoding of every map entry.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sFileURL, 0, true);
            _os.Write(this.lTimeStamp, 1);
        }

        /// <summary>
        /// Both reads are optional with the current value as default, so an entry missing
        /// lTimeStamp keeps zero on a new item.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sFileURL = _is.Read(this.sFileURL, 0, false);
            this.lTimeStamp = _is.Read(this.lTimeStamp, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sFileURL, "sFileURL");
            _jd.Display(this.lTimeStamp, "lTimeStamp");
        }
    }
}
