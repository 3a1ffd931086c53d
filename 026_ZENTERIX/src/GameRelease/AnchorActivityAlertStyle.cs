/*
 * Describes the text, images, links and action code of an activity-style alert as a JCE struct.
 * AnchorAlertNotify carries it under tag 10 and calls these methods when it encodes, decodes or
 * prints itself. The six strings take tags 0 to 5 and the int actionType takes tag 6. WriteTo,
 * ReadFrom and Display all use the same order and numbering.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class AnchorActivityAlertStyle : JceStruct
    {
        public AnchorActivityAlertStyle()
        {
        }

        public string banner
        {
            get
            {
                return _banner;
            }
            set
            {
                _banner = value;
            }
        }

        public string desc
        {
            get
            {
                return _desc;
            }
            set
            {
                _desc = value;
            }
        }

        public string btnText
        {
            get
            {
                return _btnText;
            }
            set
            {
                _btnText = value;
            }
        }

        public string url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public string entranceUrl
        {
            get
            {
                return _entranceUrl;
            }
            set
            {
                _entranceUrl = value;
            }
        }

        public string btnBgImg
        {
            get
            {
                return _btnBgImg;
            }
            set
            {
                _btnBgImg = value;
            }
        }

        /// <summary>
        /// actionType is a plain int with no range check. Any value that is set is written at tag 6
        /// as it stands.
        /// </summary>
        private int _actionType = 0;

        public int actionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
            }
        }

        /// <summary>
        /// The tag numbers are the wire contract, because a reader matches fields by number and not
        /// by position. If one tag changes here but not in ReadFrom, that field falls back to its
        /// default when read.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(banner, 0, true);
            _os.Write(desc, 1, true);
            _os.Write(btnText, 2, true);
            _os.Write(url, 3, true);
            _os.Write(entranceUrl, 4, true);
            _os.Write(btnBgImg, 5, true);
            _os.Write(actionType, 6);
        }

        /// <summary>
        /// Reads into the existing fields with the optional flag. On a stream that holds only tag
        /// 0, banner is filled and every other field keeps "" or 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            banner = _is.Read(banner, 0, false);
            desc = _is.Read(desc, 1, false);
            btnText = _is.Read(btnText, 2, false);
            url = _is.Read(url, 3, false);
            entranceUrl = _is.Read(entranceUrl, 4, false);
            btnBgImg = _is.Read(btnBgImg, 5, false);
            actionType = _is.Read(actionType, 6, false);
        }

        /// <summary>
        /// Appends one name and value entry per field at the given nesting level, in the same order
        /// as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(banner, "banner");
            _ds.Display(desc, "desc");
            _ds.Display(btnText, "btnText");
            _ds.Display(url, "url");
            _ds.Display(entranceUrl, "entranceUrl");
            _ds.Display(btnBgImg, "btnBgImg");
            _ds.Display(actionType, "actionType");
        }

        /// <summary>
        /// These "" defaults mean a fresh instance returns an empty string, not null, from each
        /// string property.
        /// </summary>
        private string _banner = "";
        private string _desc = "";
        private string _btnText = "";
        private string _url = "";
        private string _entranceUrl = "";
        private string _btnBgImg = "";
    }
}
