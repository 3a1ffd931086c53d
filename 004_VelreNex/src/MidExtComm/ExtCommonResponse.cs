/*
 * Carries an integer result at tag 0 and a message at tag 1. This is the common header that every
 * response type in this set places at its own tag 0. On a fresh instance they default to 0 and the
 * empty string, and ReadFrom keeps those values when a tag is missing.
 */
using System.Text;

namespace MidExtComm
{
    public sealed class ExtCommonResponse : Wup.Jce.JceStruct
    {
        private int _res = 0;

        private string _msg = "";

        public int res
        {
            get { return _res; }

            set { _res = value; }
        }

        public string msg
        {
            get { return _msg; }

            set { _msg = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(res, 0);
            _os.Write(msg, 1, true);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            res = _is.Read(res, 0, false);
            msg = _is.Read(msg, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display<int>(this.res, "res");
            _ds.Display<string>(this.msg, "msg");
        }
    }
}
