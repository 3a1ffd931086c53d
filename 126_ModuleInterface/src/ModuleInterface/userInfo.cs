/*
 * Holds a numeric uid and a nickname string, sNick, as a Jce struct. uid sits under tag 0 and
 * sNick under tag 1 in WriteTo, ReadFrom and Display alike.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class userInfo : JceStruct
    {
        private long _uid;

        private string _sNick = "";

        public long uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                this._uid = value;
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                this._sNick = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.uid, 0);
            _os.Write(this.sNick, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both reads pass the current value with the flag false, which marks the tags as not
            // required; because uid is a long, the long overload of Read is used.
            this.uid = _is.Read(this.uid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.uid, "uid");
            jceDisplayer.Display(this.sNick, "sNick");
        }
    }
}
