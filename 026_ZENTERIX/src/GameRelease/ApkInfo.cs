/*
 * Describes an Android package for one game as a JCE struct with tags 0 to 12. It holds a download
 * location, file name, checksum, channel, anchor id, two source ids, display name, icon, numeric
 * version code, size and version string. WriteTo and ReadFrom agree on every tag, and Display
 * prints the same fields in the same order. AnchorAlertNotify carries apkInfo as a string, not as
 * this type.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class ApkInfo : JceStruct
    {
        public ApkInfo()
        {
        }

        /// <summary>
        /// gameId takes tag 0 here. AppStoreInfo also uses 0 for gameId, while AnchorAlertNotify
        /// puts its gameId at tag 2.
        /// </summary>
        private int _gameId = 0;

        public int gameId
        {
            get
            {
                return _gameId;
            }
            set
            {
                _gameId = value;
            }
        }

        public string apkUrl
        {
            get
            {
                return _apkUrl;
            }
            set
            {
                _apkUrl = value;
            }
        }

        public string apkName
        {
            get
            {
                return _apkName;
            }
            set
            {
                _apkName = value;
            }
        }

        /// <summary>
        /// apkMd5 is held as text. No hashing or format check happens here; the string is only
        /// copied through.
        /// </summary>
        public string apkMd5
        {
            get
            {
                return _apkMd5;
            }
            set
            {
                _apkMd5 = value;
            }
        }

        public string chId
        {
            get
            {
                return _chId;
            }
            set
            {
                _chId = value;
            }
        }

        /// <summary>
        /// anchorId and versionCode are the two long fields here, at tags 5 and 10. Both start at
        /// 0L and keep that value when the stream omits them.
        /// </summary>
        private long _anchorId = 0L;

        public long anchorId
        {
            get
            {
                return _anchorId;
            }
            set
            {
                _anchorId = value;
            }
        }

        public string extFromId
        {
            get
            {
                return _extFromId;
            }
            set
            {
                _extFromId = value;
            }
        }

        public string curFromId
        {
            get
            {
                return _curFromId;
            }
            set
            {
                _curFromId = value;
            }
        }

        public string gameName
        {
            get
            {
                return _gameName;
            }
            set
            {
                _gameName = value;
            }
        }

        public string gameIcon
        {
            get
            {
                return _gameIcon;
            }
            set
            {
                _gameIcon = value;
            }
        }

        /// <summary>
        /// versionCode is a long at tag 10, separate from the string adrVersion at tag 12. Both are
        /// written, so a reader gets the numeric and text forms independently, and nothing keeps
        /// them in step.
        /// </summary>
        private long _versionCode = 0L;

        public long versionCode
        {
            get
            {
                return _versionCode;
            }
            set
            {
                _versionCode = value;
            }
        }

        /// <summary>
        /// adrFileSize is a string, not a number, so no arithmetic or range check applies to it
        /// here.
        /// </summary>
        public string adrFileSize
        {
            get
            {
                return _adrFileSize;
            }
            set
            {
                _adrFileSize = value;
            }
        }

        public string adrVersion
        {
            get
            {
                return _adrVersion;
            }
            set
            {
                _adrVersion = value;
            }
        }

        /// <summary>
        /// Thirteen writes, one per property in tag order 0 to 12. The ints and longs are written
        /// without the extra flag, and the ten strings with it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(apkUrl, 1, true);
            _os.Write(apkName, 2, true);
            _os.Write(apkMd5, 3, true);
            _os.Write(chId, 4, true);
            _os.Write(anchorId, 5);
            _os.Write(extFromId, 6, true);
            _os.Write(curFromId, 7, true);
            _os.Write(gameName, 8, true);
            _os.Write(gameIcon, 9, true);
            _os.Write(versionCode, 10);
            _os.Write(adrFileSize, 11, true);
            _os.Write(adrVersion, 12, true);
        }

        /// <summary>
        /// Optional reads with the current value as fallback. For example, a stream with tags 0, 1
        /// and 3 fills gameId, apkUrl and apkMd5, while anchorId and versionCode stay 0L and the
        /// remaining strings stay "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            apkUrl = _is.Read(apkUrl, 1, false);
            apkName = _is.Read(apkName, 2, false);
            apkMd5 = _is.Read(apkMd5, 3, false);
            chId = _is.Read(chId, 4, false);
            anchorId = _is.Read(anchorId, 5, false);
            extFromId = _is.Read(extFromId, 6, false);
            curFromId = _is.Read(curFromId, 7, false);
            gameName = _is.Read(gameName, 8, false);
            gameIcon = _is.Read(gameIcon, 9, false);
            versionCode = _is.Read(versionCode, 10, false);
            adrFileSize = _is.Read(adrFileSize, 11, false);
            adrVersion = _is.Read(adrVersion, 12, false);
        }

        /// <summary>
        /// Prints each of the thirteen fields by name at the given level, for logging.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(apkUrl, "apkUrl");
            _ds.Display(apkName, "apkName");
            _ds.Display(apkMd5, "apkMd5");
            _ds.Display(chId, "chId");
            _ds.Display(anchorId, "anchorId");
            _ds.Display(extFromId, "extFromId");
            _ds.Display(curFromId, "curFromId");
            _ds.Display(gameName, "gameName");
            _ds.Display(gameIcon, "gameIcon");
            _ds.Display(versionCode, "versionCode");
            _ds.Display(adrFileSize, "adrFileSize");
            _ds.Display(adrVersion, "adrVersion");
        }

        /// <summary>
        /// The ten strings default to "". These initializers run before the empty constructor, so
        /// ReadFrom's fallbacks are "" rather than null.
        /// </summary>
        private string _apkUrl = "";
        private string _apkName = "";
        private string _apkMd5 = "";
        private string _chId = "";
        private string _extFromId = "";
        private string _curFromId = "";
        private string _gameName = "";
        private string _gameIcon = "";
        private string _adrFileSize = "";
        private string _adrVersion = "";
    }
}
