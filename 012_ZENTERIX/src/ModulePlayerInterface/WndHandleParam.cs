/*
 * Carries a window handle and a rectangle as a Jce struct: hWnd, x, y, w and h go out and come
 * back at tags 0 to 4 in that order, and Display prints them under the same names. All five are
 * ints that start at zero, so the handle travels as a 32-bit int. Any tag change must be made in
 * WriteTo and ReadFrom together.
 */
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class WndHandleParam : JceStruct
    {
        public WndHandleParam()
        {
        }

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

        public int x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        public int y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        public int w
        {
            get
            {
                return this._w;
            }
            set
            {
                this._w = value;
            }
        }

        public int h
        {
            get
            {
                return this._h;
            }
            set
            {
                this._h = value;
            }
        }

        /// <summary>
        /// These tag numbers form the wire layout; a reader matches fields by tag number, not by
        /// order or name.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.w, 3);
            _os.Write(this.h, 4);
        }

        /// <summary>
        /// Reads each optional tag with the current value as its default, so a sender that omits w
        /// and h, for example, leaves those two at whatever this instance already held.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.hWnd = _is.Read(this.hWnd, 0, false);
            this.x = _is.Read(this.x, 1, false);
            this.y = _is.Read(this.y, 2, false);
            this.w = _is.Read(this.w, 3, false);
            this.h = _is.Read(this.h, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.hWnd, "hWnd");
            jceDisplayer.Display(this.x, "x");
            jceDisplayer.Display(this.y, "y");
            jceDisplayer.Display(this.w, "w");
            jceDisplayer.Display(this.h, "h");
        }

        private int _hWnd;

        private int _x;

        private int _y;

        private int _w;

        private int _h;
    }
}
