/*
 * Holds a title, a body, an int type and a raw byte payload, and serializes them as JCE tags 0 to
 * 3, with a Display dump by field name.
 */
namespace ZENTERIX
{
    public sealed class MsgAccompanyNotify : Wup.Jce.JceStruct
    {
        private string _sTitle = "";
        private string _sBody = "";
        private int _iType;

        public string sTitle
        {
          get
          {
            return this._sTitle;
          }
          set
          {
            this._sTitle = value;
          }
        }

        public string sBody
        {
          get
          {
            return this._sBody;
          }
          set
          {
            this._sBody = value;
          }
        }

        public int iType
        {
          get
          {
            return this._iType;
          }
          set
          {
            this._iType = value;
          }
        }

        /// <summary>
        /// vData is a list of bytes with no initializer, so it is null until it is set or read. Its
        /// contents are carried as they are and not parsed here.
        /// </summary>
        public System.Collections.Generic.List<byte> vData { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write(this.sTitle, 0, false);
          _os.Write(this.sBody, 1, false);
          _os.Write(this.iType, 2);
          // Unlike the struct lists in the other types, vData is passed without an object cast, so
          // the overload that matches List<byte> handles it.
          _os.Write(this.vData, 3);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.sTitle = _is.Read(this.sTitle, 0, false);
          this.sBody = _is.Read(this.sBody, 1, false);
          this.iType = _is.Read(this.iType, 2, false);
          // The list read from tag 3 replaces vData; if the tag is absent, the current list is
          // kept, which may be null.
          this.vData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vData, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display(this.sTitle, "sTitle");
          b.Display(this.sBody, "sBody");
          b.Display(this.iType, "iType");
          b.Display<byte>(this.vData, "vData");
        }

        public MsgAccompanyNotify()
        {
        }
    }
}
