/*
 * Holds five ints, hWnd, x, y, w and h, for the Jce encoding. WriteTo emits them under tags 0 to
 * 4, ReadFrom reads the same tags back, and Display prints each by name. StartProcessParam carries
 * one under its tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class WndHandleParam : JceStruct
    {
        /// <summary>
        /// All five fields start at 0 and keep that value in a new instance when ReadFrom finds no
        /// tag for them.
        /// </summary>
        private int _hWnd;

        private int _x;

        private int _y;

        private int _w;

        private int _h;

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

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.hWnd, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.w, 3);
            _os.Write(this.h, 4);
        }

        /// <summary>
        /// Reads in tag order, and each call passes the current value with required false. So input
        /// with only tags 1 and 2, say x=10 and y=20, sets those two and leaves hWnd, w and h at
        /// their previous values.
        /// </summary>
        override public void ReadFrom(JceInputStream _is)
        {
            this.hWnd = _is.Read(this.hWnd, 0, false);
            this.x = _is.Read(this.x, 1, false);
            this.y = _is.Read(this.y, 2, false);
            this.w = _is.Read(this.w, 3, false);
            this.h = _is.Read(this.h, 4, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.hWnd, "hWnd");
            _ds.Display(this.x, "x");
            _ds.Display(this.y, "y");
            _ds.Display(this.w, "w");
            _ds.Display(this.h, "h");
        }
    }
}
