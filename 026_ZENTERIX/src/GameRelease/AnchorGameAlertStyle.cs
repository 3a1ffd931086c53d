/*
 * Bundles the look and action of a game-style alert: two int settings, six image, text and link
 * strings, and an action code, under tags 0 to 8. AnchorAlertNotify nests it at tag 9, so its
 * WriteTo and ReadFrom run inside that struct's encoding. The three methods list the fields in the
 * same order. Changing a tag number must be done in both WriteTo and ReadFrom, or the field is
 * lost on the reading side.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class AnchorGameAlertStyle : JceStruct
    {
        public AnchorGameAlertStyle()
        {
        }

        /// <summary>
        /// custom and fontMode are raw ints with no range check. Whatever is set is written
        /// unchanged at tags 0 and 1, and a stream without them leaves both at 0.
        /// </summary>
        private int _custom = 0;

        public int custom
        {
            get
            {
                return _custom;
            }
            set
            {
                _custom = value;
            }
        }

        private int _fontMode = 0;

        public int fontMode
        {
            get
            {
                return _fontMode;
            }
            set
            {
                _fontMode = value;
            }
        }

        public string alertBgImg
        {
            get
            {
                return _alertBgImg;
            }
            set
            {
                _alertBgImg = value;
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

        public string standImg
        {
            get
            {
                return _standImg;
            }
            set
            {
                _standImg = value;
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

        /// <summary>
        /// actionType is tag 8 here, while AnchorActivityAlertStyle stores its own actionType at
        /// tag 6. Each struct numbers its fields independently.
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
        /// Writes the two ints first at tags 0 and 1, then the six strings at 2 to 7 with the extra
        /// true argument, and finally actionType at 8.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(custom, 0);
            _os.Write(fontMode, 1);
            _os.Write(alertBgImg, 2, true);
            _os.Write(btnBgImg, 3, true);
            _os.Write(standImg, 4, true);
            _os.Write(desc, 5, true);
            _os.Write(entranceUrl, 6, true);
            _os.Write(url, 7, true);
            _os.Write(actionType, 8);
        }

        /// <summary>
        /// Every read is optional and uses the current value as its fallback. For example, a stream
        /// carrying only tag 7 fills url, while custom, fontMode and actionType stay 0 and the
        /// other strings stay "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            custom = _is.Read(custom, 0, false);
            fontMode = _is.Read(fontMode, 1, false);
            alertBgImg = _is.Read(alertBgImg, 2, false);
            btnBgImg = _is.Read(btnBgImg, 3, false);
            standImg = _is.Read(standImg, 4, false);
            desc = _is.Read(desc, 5, false);
            entranceUrl = _is.Read(entranceUrl, 6, false);
            url = _is.Read(url, 7, false);
            actionType = _is.Read(actionType, 8, false);
        }

        /// <summary>
        /// Emits each field under its property name at the given nesting level. The nested call
        /// from AnchorAlertNotify passes its own level in.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(custom, "custom");
            _ds.Display(fontMode, "fontMode");
            _ds.Display(alertBgImg, "alertBgImg");
            _ds.Display(btnBgImg, "btnBgImg");
            _ds.Display(standImg, "standImg");
            _ds.Display(desc, "desc");
            _ds.Display(entranceUrl, "entranceUrl");
            _ds.Display(url, "url");
            _ds.Display(actionType, "actionType");
        }

        /// <summary>
        /// These six strings start as "", so a fresh instance never returns null from a string
        /// getter until one is explicitly set to null.
        /// </summary>
        private string _alertBgImg = "";
        private string _btnBgImg = "";
        private string _standImg = "";
        private string _desc = "";
        private string _entranceUrl = "";
        private string _url = "";
    }
}
