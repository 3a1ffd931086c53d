

namespace ZENTERIX
{
    public sealed class ModRelationRsp : Wup.Jce.JceStruct
    {
        private int _iNewRelation;
        private string _sMessage = "";

        public int iNewRelation
        {
          get
          {
            return this._iNewRelation;
          }
          set
          {
            this._iNewRelation = value;
          }
        }

        public string sMessage
        {
          get
          {
            return this._sMessage;
          }
          set
          {
            this._sMessage = value;
          }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.iNewRelation, 0);
          _os.Write(this.sMessage, 1, false);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.iNewRelation = _is.Read(this.iNewRelation, 0, false);
          this.sMessage = _is.Read(this.sMessage, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.iNewRelation, "iNewRelation");
          b.Display(this.sMessage, "sMessage");
        }

        public ModRelationRsp()
        {
        }
    }
}
