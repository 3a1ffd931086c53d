/*
 * Returns a shared ExtCommonResponse and one nested ExtMain, at Jce tags 0 and 1. WriteTo writes
 * both through the struct overload, ReadFrom reads them back as optional, and Display prints them.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetProfileExtMainResp : JceStruct
    {
        private ExtComm.ExtCommonResponse _response;
        private ExtMain _extMain;

        public ExtComm.ExtCommonResponse response
        {
            get { return this._response; }
            set { this._response = value; }
        }

        public ExtMain extMain
        {
            get { return this._extMain; }
            set { this._extMain = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.response, 0);
            _os.Write((JceStruct)this.extMain, 1);
        }

        /// <summary>
        /// Each nested struct is read with its current reference as fallback and cast to its
        /// concrete type; both stay null on a new object if their tags are missing.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.response = (ExtComm.ExtCommonResponse)_is.Read<ExtComm.ExtCommonResponse>(this.response, 0, false);
            this.extMain = (ExtMain)_is.Read<ExtMain>(this.extMain, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<ExtComm.ExtCommonResponse>(this.response, "response");
            displayer.Display<ExtMain>(this.extMain, "extMain");
        }
    }
}
