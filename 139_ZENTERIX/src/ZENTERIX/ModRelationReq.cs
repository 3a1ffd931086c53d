

namespace ZENTERIX
{
    /// <summary>
    /// Follow change; iOp selects the change and sSource tags where the request came from, empty by
    /// default.
    /// </summary>
    public sealed class ModRelationReq : Wup.Jce.JceStruct
    {
        public ModRelationReq()
        {
        }
        private long _lUid;
        private int _iOp;
        private string _sSource = "";
        public UserId tId { get; set; }
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        public int iOp
        {
            get { return _iOp; }
            set { _iOp = value; }
        }

        public string sSource
        {
            get { return _sSource; }
            set { _sSource = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(iOp, 2);
            _os.Write(sSource, 3, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            tId = (UserId)_is.Read<UserId>(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            iOp = _is.Read(iOp, 2, false);
            sSource = _is.Read(sSource, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer d = new Wup.Jce.JceDisplayer(_os, _level);
            d.Display(tId, "tId");
            d.Display(lUid, "lUid");
            d.Display(iOp, "iOp");
            d.Display(sSource, "sSource");
        }

    }
}
