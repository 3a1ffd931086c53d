/*
 * Response with the shared ExtComm.ExtCommonResponse on tag 0, an int ret on tag 1 and a string
 * msg on tag 2, serialized and read back through Wup.Jce and printed by Display.
 */
using System.Text;

namespace ZENTERIX
{
    public sealed class TextReportSDKFormExtResp : Wup.Jce.JceStruct
    {
        public ExtComm.ExtCommonResponse response { get; set; }

        public int ret
        {
           get
           {
               return _ret;
           }
           set
           {
               _ret = value;
           }

        }
        /// <summary>
        /// ret starts at 0 and msg at an empty string, and after ReadFrom on a new object those
        /// values remain when tag 1 or 2 is absent. So a ret of 0 alone cannot tell a sent zero
        /// from a missing tag.
        /// </summary>
        private int _ret = 0;

        public string msg
        {
           get
           {
               return _msg;
           }
           set
           {
               _msg = value;
           }

        }
        private string _msg = "";

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(response, 0);
            _os.Write(ret, 1);
            _os.Write(msg, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            response = (ExtComm.ExtCommonResponse)_is.Read(response, 0, false);
            ret = _is.Read(ret, 1, false);
            msg = _is.Read(msg, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(response, "response");
            _ds.Display(ret, "ret");
            _ds.Display(msg, "msg");
        }

    }

}
