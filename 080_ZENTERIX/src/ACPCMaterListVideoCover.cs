/*
 * Holds three strings for one video cover and encodes them as JCE tags 0 to 2. ACPCMasterListItem
 * carries a list of these under its tag 3, so each list element goes through this WriteTo and
 * ReadFrom. Display prints the three values for debugging.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACPCMaterListVideoCover : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._sCover, 0, true);
            _os.Write(this._sFirstFrame, 1, true);
            _os.Write(this._sM3u8Url, 2, true);
        }

        /// <summary>
        /// Reads all three tags as optional. A cover that lacks one of them keeps an empty string
        /// there rather than null.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sCover = _is.Read(this.sCover, 0, false);
            this.sFirstFrame = _is.Read(this.sFirstFrame, 1, false);
            this.sM3u8Url = _is.Read(this.sM3u8Url, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.sCover, "sCover");
            _jd.Display(this.sFirstFrame, "sFirstFrame");
            _jd.Display(this.sM3u8Url, "sM3u8Url");
        }


        /// <summary>
        /// Each string starts empty, so a new object written right away still sends all three tags.
        /// </summary>
        private string _sCover = "";

        private string _sFirstFrame = "";

        private string _sM3u8Url = "";

        public string sCover
        {
            get
            {
                return this._sCover;
            }
            set
            {
                this._sCover = value;
            }
        }

        public string sFirstFrame
        {
            get
            {
                return this._sFirstFrame;
            }
            set
            {
                this._sFirstFrame = value;
            }
        }

        public string sM3u8Url
        {
            get
            {
                return this._sM3u8Url;
            }
            set
            {
                this._sM3u8Url = value;
            }
        }
    }
}
