/*
 * Packs the Android download details of a game into JCE tags 0 to 3: package name, download URL, a
 * long version code and a file MD5 string. AnchorAlertNotify nests it at tag 11, so these methods
 * run inside that struct's encoding and decoding.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease
{
    public sealed class ArdResourceInfo : JceStruct
    {
        public ArdResourceInfo()
        {
        }

        public string adrPackageName
        {
            get
            {
                return _adrPackageName;
            }
            set
            {
                _adrPackageName = value;
            }
        }

        public string adrDownloadUrl
        {
            get
            {
                return _adrDownloadUrl;
            }
            set
            {
                _adrDownloadUrl = value;
            }
        }

        private long _adrVersionCode = 0L;

        public long adrVersionCode
        {
            get
            {
                return _adrVersionCode;
            }
            set
            {
                _adrVersionCode = value;
            }
        }

        /// <summary>
        /// AnchorAlertNotify has its own adrFileMd5 at tag 15. The two copies are independent, and
        /// nothing here keeps them equal.
        /// </summary>
        public string adrFileMd5
        {
            get
            {
                return _adrFileMd5;
            }
            set
            {
                _adrFileMd5 = value;
            }
        }

        /// <summary>
        /// adrVersionCode is written as a long at tag 2. Only the three strings get the extra true
        /// argument.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(adrPackageName, 0, true);
            _os.Write(adrDownloadUrl, 1, true);
            _os.Write(adrVersionCode, 2);
            _os.Write(adrFileMd5, 3, true);
        }

        /// <summary>
        /// A missing tag returns the current value. On a fresh instance, an absent tag 2 gives 0L
        /// and absent string tags give "".
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            adrPackageName = _is.Read(adrPackageName, 0, false);
            adrDownloadUrl = _is.Read(adrDownloadUrl, 1, false);
            adrVersionCode = _is.Read(adrVersionCode, 2, false);
            adrFileMd5 = _is.Read(adrFileMd5, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(adrPackageName, "adrPackageName");
            _ds.Display(adrDownloadUrl, "adrDownloadUrl");
            _ds.Display(adrVersionCode, "adrVersionCode");
            _ds.Display(adrFileMd5, "adrFileMd5");
        }

        /// <summary>
        /// These defaults make every string property return "" on a new instance.
        /// </summary>
        private string _adrPackageName = "";
        private string _adrDownloadUrl = "";
        private string _adrFileMd5 = "";
    }
}
