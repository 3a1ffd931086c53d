/*
 * Records one relation entry as a Jce struct: a uid at tag 0, an integer relation code at tag 1
 * and four integer time values at tags 2 to 5. WriteTo writes them in that order, ReadFrom reads
 * them back from the same tags, and Display lists them by name.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 关系详情
    /// </summary>
    public sealed class RelationItem : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current property as the fallback with the optional flag. An
            // entry missing a time tag therefore reports 0 on a fresh instance, which cannot be
            // told apart from a stored 0.
            this.lUid = _is.Read(this.lUid, 0, false);
            this.iRelation = _is.Read(this.iRelation, 1, false);
            this.iSubscribeToTime = _is.Read(this.iSubscribeToTime, 2, false);
            this.iSubscribeFromTime = _is.Read(this.iSubscribeFromTime, 3, false);
            this.iBlackTime = _is.Read(this.iBlackTime, 4, false);
            this.iModifyTime = _is.Read(this.iModifyTime, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lUid, "lUid");
            _ds.Display(this.iRelation, "iRelation");
            _ds.Display(this.iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(this.iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(this.iBlackTime, "iBlackTime");
            _ds.Display(this.iModifyTime, "iModifyTime");
        }

        private long _lUid = 0;
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private int _iRelation = 0;
        public int iRelation
        {
            get { return _iRelation; }
            set { _iRelation = value; }
        }

        /// <summary>
        /// The four time fields are 32-bit int rather than long like lUid, so any value they carry
        /// must fit between -2,147,483,648 and 2,147,483,647.
        /// </summary>
        private int _iSubscribeToTime = 0;
        public int iSubscribeToTime
        {
            get { return _iSubscribeToTime; }
            set { _iSubscribeToTime = value; }
        }

        private int _iSubscribeFromTime = 0;
        public int iSubscribeFromTime
        {
            get { return _iSubscribeFromTime; }
            set { _iSubscribeFromTime = value; }
        }

        private int _iBlackTime = 0;
        public int iBlackTime
        {
            get { return _iBlackTime; }
            set { _iBlackTime = value; }
        }

        private int _iModifyTime = 0;
        public int iModifyTime
        {
            get { return _iModifyTime; }
            set { _iModifyTime = value; }
        }
    }
}
