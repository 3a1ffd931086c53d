/*
 * Wraps a single string, sBody, as a Jce struct with one field under tag 0. It starts empty, and
 * on read an absent tag leaves the current value in place.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SessionNotifyType : JceStruct
    {
        private string _sBody = "";

        public string sBody
        {
            get { return _sBody; }
            set { _sBody = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sBody, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sBody = _is.Read(sBody, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(sBody, "sBody");
        }
    }
}
