/*
 * Pairs a common extension response with an ExtMain payload under tags 0 and 1, for Jce encoding,
 * decoding and text display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProfileExtMainResp : JceStruct
    {
        /// <summary>
        /// Both properties start null and get values only from an assignment or from ReadFrom.
        /// </summary>
        public MidExtComm.ExtCommonResponse response { get; set; }
        public MidExtQuery.ExtMain extMain { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(extMain, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            response = _is.Read<MidExtComm.ExtCommonResponse>(response, 0, false);
            extMain = _is.Read<MidExtQuery.ExtMain>(extMain, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.response, "response");
            _ds.Display(this.extMain, "extMain");
        }
    }
}
