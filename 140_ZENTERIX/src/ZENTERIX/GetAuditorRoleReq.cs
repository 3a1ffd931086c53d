/*
 * Serializes a request made of a UserId and three longs at tags 0 to 3. WriteTo and ReadFrom walk
 * the tags in the same order, every read is optional, and Display prints each field with its name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetAuditorRoleReq : JceStruct
    {
        public UserId tId { get; set; }

        /// <summary>
        /// All three long fields start at 0 and keep that value until they are assigned or read.
        /// </summary>
        private long _lPresenterUid = 0L;
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        private long _lSubcid = 0L;
        public long lSubcid
        {
            get { return _lSubcid; }
            set { _lSubcid = value; }
        }

        private long _lTid = 0L;
        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        /// <summary>
        /// The tag numbers are the wire contract. Renumbering or reordering them here without
        /// changing ReadFrom to match would put values in the wrong fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(lSubcid, 2);
            _os.Write(lTid, 3);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            lSubcid = _is.Read(lSubcid, 2, false);
            lTid = _is.Read(lTid, 3, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lSubcid, "lSubcid");
            _ds.Display(lTid, "lTid");
        }
    }
}
