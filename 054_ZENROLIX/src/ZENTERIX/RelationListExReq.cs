/*
 * A request struct holding a nested UserId under tag 0, a uid under tag 1, a relation code under
 * tag 2 and iPage under tag 3, written and read in that order. iPage starts at 0, so an instance
 * whose page was never set sends 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class RelationListExReq : JceStruct
    {
        private long _lUid;
        private int _iRelation;
        private int _iPage;

        /// <summary>
        /// This property is null until assigned. On a new instance, ReadFrom leaves it null if tag
        /// 0 is absent.
        /// </summary>
        public UserId tId { get; set; }

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public int iRelation
        {
            get { return _iRelation; }
            set { _iRelation = value; }
        }

        public int iPage
        {
            get { return _iPage; }
            set { _iPage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iRelation, 2);
            _os.Write(iPage, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iRelation = _is.Read(iRelation, 2, false);
            iPage = _is.Read(iPage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<UserId>(tId, "tId");
            displayer.Display(lUid, "lUid");
            displayer.Display(iRelation, "iRelation");
            displayer.Display(iPage, "iPage");
        }
    }
}
