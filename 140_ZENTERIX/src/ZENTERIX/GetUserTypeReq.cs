/*
 * Request for a user's type, carried as a JCE struct. It holds a UserId at tag 0, the user's uid
 * and a presenter uid at tags 1 and 2, and the channel and sub-channel ids at tags 3 and 4.
 * WriteTo writes the five fields in tag order, and ReadFrom decodes the same tags.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetUserTypeReq : JceStruct
    {
        /// <summary>
        /// Null until assigned, because default! only hides the nullable warning.
        /// </summary>
        public UserId tId { get; set; } = default!;
        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }
        /// <summary>
        /// lUid and lPresenterUid are separate fields, and nothing here requires them to differ.
        /// </summary>
        private long _lPresenterUid;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }
        private long _lTid;
        /// <summary>
        /// 频道ID
        /// </summary>
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }
        private long _lSubcid;
        /// <summary>
        /// 子频道ID
        /// </summary>
        public long lSubcid
        {
            get { return _lSubcid; }
            set { _lSubcid = value; }
        }
        /// <summary>
        /// Tags 0 to 4 follow declaration order, so inserting a field in the middle would shift
        /// nothing unless the tags are changed too.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(lPresenterUid, 2);
            _os.Write(lTid, 3);
            _os.Write(lSubcid, 4);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // The cast to UserId is needed because a struct read returns a base type.
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lPresenterUid = _is.Read(lPresenterUid, 2, false);
            lTid = _is.Read(lTid, 3, false);
            // All five reads are optional, so an absent tag keeps the field's previous value.
            lSubcid = _is.Read(lSubcid, 4, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSubcid, "lSubcid");
        }
    }
}
