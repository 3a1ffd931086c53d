/*
 * Carries the reply to a kick request, a single message string under Jce tag 0 that starts empty.
 * WriteTo, ReadFrom and Display each handle just that field.
 */
namespace CYLANIA
{
    public sealed class KickRoomMemberRsp : Wup.Jce.JceStruct
    {
        private string _sMessage = "";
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
            _os.Write(this.sMessage, 0, false);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Reads tag 0 into sMessage, passing its current value.
            this.sMessage = _is.Read<string>(this.sMessage, 0, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display(this.sMessage, "sMessage");
        }
    }
}
