/*
 * Describes a video area as a Jce struct made of seven fields: a flag for whether there is video,
 * a position x and y, a size in with and height, and the integers hWnd and iMessage. WriteTo and
 * ReadFrom walk the seven fields in the same order under tags 0 to 6, and Display prints them in
 * that order by name. A new field needs the next free tag in all three methods, because each value
 * is identified by its tag.
 */
using Wup.Jce;

namespace ModuleInterface
{
    public sealed class VideoWidget : JceStruct
    {
        /// <summary>
        /// Defaults to true, while the integer fields start at 0, so a new instance reports
        /// bHasVideo as true until the value is set or read.
        /// </summary>
        private bool _bHasVideo = true;

        private int _x;

        private int _y;

        /// <summary>
        /// Written under tag 3, next to height at tag 4; Display also labels it "with".
        /// </summary>
        private int _with;

        private int _height;

        private int _hWnd;

        private int _iMessage;

        public bool bHasVideo
        {
            get
            {
                return this._bHasVideo;
            }
            set
            {
                this._bHasVideo = value;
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

        public int with
        {
            get
            {
                return this._with;
            }
            set
            {
                this._with = value;
            }
        }

        public int height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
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

        public int iMessage
        {
            get
            {
                return this._iMessage;
            }
            set
            {
                this._iMessage = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.bHasVideo, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.with, 3);
            _os.Write(this.height, 4);
            _os.Write(this.hWnd, 5);
            _os.Write(this.iMessage, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each Read gets the field's current value and its tag, with false marking the tag as
            // not required; every tag here must match the one used in WriteTo.
            this.bHasVideo = _is.Read(this.bHasVideo, 0, false);
            this.x = _is.Read(this.x, 1, false);
            this.y = _is.Read(this.y, 2, false);
            this.with = _is.Read(this.with, 3, false);
            this.height = _is.Read(this.height, 4, false);
            this.hWnd = _is.Read(this.hWnd, 5, false);
            this.iMessage = _is.Read(this.iMessage, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.bHasVideo, "bHasVideo");
            jceDisplayer.Display(this.x, "x");
            jceDisplayer.Display(this.y, "y");
            jceDisplayer.Display(this.with, "with");
            jceDisplayer.Display(this.height, "height");
            jceDisplayer.Display(this.hWnd, "hWnd");
            jceDisplayer.Display(this.iMessage, "iMessage");
        }
    }
}
