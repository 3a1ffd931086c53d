/*
 * Carries four cover image strings as a small Jce struct, written and read under tags 0 to 3 and
 * shown by name in Display; VideoData embeds it as its covers field under tag 9.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class VideoCover : JceStruct
    {
        /// <summary>
        /// All four fields start as "", so an absent tag leaves "" rather than null after ReadFrom.
        /// </summary>
        private string _cover = "";
        public string cover
        {
            get
            {
                return _cover;
            }
            set
            {
                _cover = value;
            }
        }

        private string _cover320 = "";
        public string cover320
        {
            get
            {
                return _cover320;
            }
            set
            {
                _cover320 = value;
            }
        }

        private string _cover375 = "";
        public string cover375
        {
            get
            {
                return _cover375;
            }
            set
            {
                _cover375 = value;
            }
        }

        private string _cover640 = "";
        public string cover640
        {
            get
            {
                return _cover640;
            }
            set
            {
                _cover640 = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._cover, 0, false);
            _os.Write(this._cover320, 1, false);
            _os.Write(this._cover375, 2, false);
            _os.Write(this._cover640, 3, false);
        }

        /// <summary>
        /// Every read is optional and falls back to the field's current value, so a stream carrying
        /// only tag 0 updates cover and leaves the other three as they were.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._cover = _is.Read(this._cover, 0, false);
            this._cover320 = _is.Read(this._cover320, 1, false);
            this._cover375 = _is.Read(this._cover375, 2, false);
            this._cover640 = _is.Read(this._cover640, 3, false);
        }
        /// <summary>
        /// Lists the fields in the same order as their tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this._cover, "cover");
            jceDisplayer.Display(this._cover320, "cover320");
            jceDisplayer.Display(this._cover375, "cover375");
            jceDisplayer.Display(this._cover640, "cover640");
        }
    }
}
