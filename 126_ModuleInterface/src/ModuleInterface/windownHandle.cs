/*
 * Wraps one integer, hWnd, as a Jce struct under tag 0, whereas VideoWidget writes its own hWnd
 * under tag 5.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class windownHandle : JceStruct
    {
        private int _hWnd;

        public int hWnd
        {
            get
            {
                return this._hWnd;
            }
            set
            {
                this._hWnd = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The tag must stay 0 to match WriteTo.
            this.hWnd = _is.Read(this.hWnd, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            new JceDisplayer(_os, _level).Display(this.hWnd, "hWnd");
        }
    }
}
