/*
 * Wraps an OrderInvitationInfo with two int time values and an action string, serialized as JCE
 * tags 0 to 3, with a Display dump by field name.
 */
namespace ZENTERIX
{
    public sealed class MsgAccompanyOrderInvitation : Wup.Jce.JceStruct
    {
        private int _iExpire;
        /// <summary>
        /// iExpire and iBeginTime are plain ints; nothing here compares them or derives one from
        /// the other.
        /// </summary>
        private int _iBeginTime;
        private string _sAction = "";

        /// <summary>
        /// tInvitation starts null and is nested at tag 0 through its own WriteTo and ReadFrom.
        /// </summary>
        public OrderInvitationInfo tInvitation { get; set; }

        public int iExpire
        {
          get
          {
            return this._iExpire;
          }
          set
          {
            this._iExpire = value;
          }
        }

        public int iBeginTime
        {
          get
          {
            return this._iBeginTime;
          }
          set
          {
            this._iBeginTime = value;
          }
        }

        public string sAction
        {
          get
          {
            return this._sAction;
          }
          set
          {
            this._sAction = value;
          }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
          _os.Write((Wup.Jce.JceStruct)this.tInvitation, 0);
          _os.Write(this.iExpire, 1);
          _os.Write(this.iBeginTime, 2);
          _os.Write(this.sAction, 3, false);
        }

        /// <summary>
        /// Reads tags 0 to 3 in WriteTo order. The nested tInvitation is read through the generic
        /// overload typed as OrderInvitationInfo and cast back, and any absent tag keeps the
        /// current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
          this.tInvitation = (OrderInvitationInfo)_is.Read<OrderInvitationInfo>(this.tInvitation, 0, false);
          this.iExpire = _is.Read(this.iExpire, 1, false);
          this.iBeginTime = _is.Read(this.iBeginTime, 2, false);
          this.sAction = _is.Read(this.sAction, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
          Wup.Jce.JceDisplayer b = new Wup.Jce.JceDisplayer(_os, _level);
          b.Display<OrderInvitationInfo>(this.tInvitation, "tInvitation");
          b.Display(this.iExpire, "iExpire");
          b.Display(this.iBeginTime, "iBeginTime");
          b.Display(this.sAction, "sAction");
        }

        public MsgAccompanyOrderInvitation()
        {
        }
    }
}
