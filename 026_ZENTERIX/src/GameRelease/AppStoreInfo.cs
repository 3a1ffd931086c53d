/*
 * Holds the iOS store side of a game as a JCE struct under tags 0 to 7. It stores an id, name,
 * icon, download link and version string, plus three numeric fields that AnchorAlertNotify also
 * carries. WriteTo, ReadFrom and Display handle the fields in one shared order.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class AppStoreInfo : JceStruct
    {
        public AppStoreInfo()
        {
        }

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

        public string iosDownloadUrl
        {
            get
            {
                return _iosDownloadUrl;
            }
            set
            {
                _iosDownloadUrl = value;
            }
        }

        /// <summary>
        /// iosIeg, yybGid and joint also exist on AnchorAlertNotify with the same types but other
        /// tags (23, 22 and 16). Copying between the two must go property by property, not by tag.
        /// </summary>
        private int _iosIeg = 0;

        public int iosIeg
        {
            get
            {
                return _iosIeg;
            }
            set
            {
                _iosIeg = value;
            }
        }

        private long _yybGid = 0L;

        public long yybGid
        {
            get
            {
                return _yybGid;
            }
            set
            {
                _yybGid = value;
            }
        }

        private int _joint = 0;

        public int joint
        {
            get
            {
                return _joint;
            }
            set
            {
                _joint = value;
            }
        }

        public string iosVersion
        {
            get
            {
                return _iosVersion;
            }
            set
            {
                _iosVersion = value;
            }
        }

        /// <summary>
        /// Writes gameId, the three strings, the two ints and the long in tag order. iosVersion
        /// comes last at tag 7.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(gameId, 0);
            _os.Write(gameName, 1, true);
            _os.Write(gameIcon, 2, true);
            _os.Write(iosDownloadUrl, 3, true);
            _os.Write(iosIeg, 4);
            _os.Write(yybGid, 5);
            _os.Write(joint, 6);
            _os.Write(iosVersion, 7, true);
        }

        /// <summary>
        /// Each Read returns the fallback when its tag is absent. A stream with only tags 0 and 3
        /// fills gameId and iosDownloadUrl, and leaves iosIeg, yybGid and joint at 0 and the other
        /// strings at "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            gameId = _is.Read(gameId, 0, false);
            gameName = _is.Read(gameName, 1, false);
            gameIcon = _is.Read(gameIcon, 2, false);
            iosDownloadUrl = _is.Read(iosDownloadUrl, 3, false);
            iosIeg = _is.Read(iosIeg, 4, false);
            yybGid = _is.Read(yybGid, 5, false);
            joint = _is.Read(joint, 6, false);
            iosVersion = _is.Read(iosVersion, 7, false);
        }

        /// <summary>
        /// Prints the eight fields by name at the given level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(gameId, "gameId");
            _ds.Display(gameName, "gameName");
            _ds.Display(gameIcon, "gameIcon");
            _ds.Display(iosDownloadUrl, "iosDownloadUrl");
            _ds.Display(iosIeg, "iosIeg");
            _ds.Display(yybGid, "yybGid");
            _ds.Display(joint, "joint");
            _ds.Display(iosVersion, "iosVersion");
        }

        /// <summary>
        /// The four strings start as "", so reads that miss their tag return "" rather than null.
        /// </summary>
        private string _gameName = "";
        private string _gameIcon = "";
        private string _iosDownloadUrl = "";
        private string _iosVersion = "";
    }
}
