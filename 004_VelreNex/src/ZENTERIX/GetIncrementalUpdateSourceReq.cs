/*
 * Carries a user identity, a common request header, a uid and an extension's uuid, version id and
 * version string, plus local version id and string, source path and source MD5. WriteTo and
 * ReadFrom map the ten members to tags 0 through 9 in the same sequence, so a tag change in one
 * must be matched in the other to stay wire-compatible. Every member is read as optional, and
 * Display prints each one under its member name for diagnostic text.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetIncrementalUpdateSourceReq : JceStruct
    {
        /// <summary>
        /// Tag 0; unlike the scalar and string members it has no initializer, so it stays null
        /// until assigned or read.
        /// </summary>
        public UserId tId { get; set; }

        public MidExtComm.ExtCommonRequest request { get; set; }

        /// <summary>
        /// Backing fields start at 0 or an empty string, so an instance written before any setter
        /// is called still sends defined values for these tags.
        /// </summary>
        private long _uid = 0;

        public long uid
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        private string _extUuid = "";

        public string extUuid
        {
            get
            {
                return _extUuid;
            }
            set
            {
                _extUuid = value;
            }
        }

        private long _extVersionId = 0;

        public long extVersionId
        {
            get
            {
                return _extVersionId;
            }
            set
            {
                _extVersionId = value;
            }
        }

        private string _extVersion = "";

        public string extVersion
        {
            get
            {
                return _extVersion;
            }
            set
            {
                _extVersion = value;
            }
        }

        private long _extLocalVersionId = 0;

        public long extLocalVersionId
        {
            get
            {
                return _extLocalVersionId;
            }
            set
            {
                _extLocalVersionId = value;
            }
        }

        private string _extLocalVersion = "";

        public string extLocalVersion
        {
            get
            {
                return _extLocalVersion;
            }
            set
            {
                _extLocalVersion = value;
            }
        }

        private string _sourcePath = "";

        public string sourcePath
        {
            get
            {
                return _sourcePath;
            }
            set
            {
                _sourcePath = value;
            }
        }

        private string _sourceMd5 = "";

        public string sourceMd5
        {
            get
            {
                return _sourceMd5;
            }
            set
            {
                _sourceMd5 = value;
            }
        }

        /// <summary>
        /// Tag numbers, not member order in the class, identify each value on the wire; they must
        /// stay in step with ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(request, 1);
            _os.Write(uid, 2);
            _os.Write(extUuid, 3);
            _os.Write(extVersionId, 4);
            _os.Write(extVersion, 5);
            _os.Write(extLocalVersionId, 6);
            _os.Write(extLocalVersion, 7);
            _os.Write(sourcePath, 8);
            _os.Write(sourceMd5, 9);
        }

        /// <summary>
        /// Each Read passes the current value as the default and false for required, so a missing
        /// tag leaves that member as it was.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // Read returns a general object for struct-typed tags, hence the casts back to UserId
            // and ExtCommonRequest.
            tId = (UserId)_is.Read(tId, 0, false);
            request = (MidExtComm.ExtCommonRequest)_is.Read(request, 1, false);
            uid = _is.Read(uid, 2, false);
            extUuid = _is.Read(extUuid, 3, false);
            extVersionId = _is.Read(extVersionId, 4, false);
            extVersion = _is.Read(extVersion, 5, false);
            extLocalVersionId = _is.Read(extLocalVersionId, 6, false);
            extLocalVersion = _is.Read(extLocalVersion, 7, false);
            sourcePath = _is.Read(sourcePath, 8, false);
            sourceMd5 = _is.Read(sourceMd5, 9, false);
        }

        /// <summary>
        /// Lists the members in tag order at the given indent level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(request, "request");
            _ds.Display(uid, "uid");
            _ds.Display(extUuid, "extUuid");
            _ds.Display(extVersionId, "extVersionId");
            _ds.Display(extVersion, "extVersion");
            _ds.Display(extLocalVersionId, "extLocalVersionId");
            _ds.Display(extLocalVersion, "extLocalVersion");
            _ds.Display(sourcePath, "sourcePath");
            _ds.Display(sourceMd5, "sourceMd5");

        }
    }
}
