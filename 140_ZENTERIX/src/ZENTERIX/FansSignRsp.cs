/*
 * Carries an int code and a string message on Jce tags 0 and 1, written, read and printed in that
 * order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FansSignRsp : JceStruct
    {
        /// <summary>
        /// sMsg starts empty and iCode starts at 0, so a new response written unchanged sends 0 and
        /// an empty message.
        /// </summary>
        private string _sMsg = "";
        private int _iCode;

        public int iCode
        {
            get => this._iCode;
            set => this._iCode = value;
        }

        public string sMsg
        {
            get => this._sMsg;
            set => this._sMsg = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
            _os.Write(this.sMsg, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads are optional, so a stream holding only tag 0 sets iCode and leaves sMsg
            // as it was.
            this.iCode = _is.Read(this.iCode, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iCode, nameof(iCode));
            jceDisplayer.Display(this.sMsg, nameof(sMsg));
        }
    }
}
