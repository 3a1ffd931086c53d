/*
 * Requests follow counts for a user. It carries a UserId at tag 0, a uid at tag 1 and a relation
 * mode at tag 2, all serialised and read back as optional JCE fields.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 关注状态查询请求
    ///</summary>
    public sealed class RelationCountReq : Wup.Jce.JceStruct
    {
        public UserId? tId { get; set; }

        /// <summary>
        /// Uid
        /// </summary>
        public long lUid
        {
            get
            {
                return _lUid;
            }
            set
            {
                _lUid = value;
            }
        }
        private long _lUid;

        /// <summary>
        /// 查询关注关系，0:正常，1:只查关注我的人数，2:只查我关注的人数
        /// </summary>
        public int iRelation
        {
            get
            {
                return _iRelation;
            }
            set
            {
                _iRelation = value;
            }
        }
        /// <summary>
        /// According to its summary, the mode is 0 for normal, 1 for followers only and 2 for
        /// following only. Any int is stored and sent without a range check, and a new request uses
        /// 0.
        /// </summary>
        private int _iRelation;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // WriteTo, ReadFrom and Display all share the tag order 0, 1, 2.
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iRelation, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId?)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iRelation = _is.Read(iRelation, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(iRelation, "iRelation");
        }
    }
}
