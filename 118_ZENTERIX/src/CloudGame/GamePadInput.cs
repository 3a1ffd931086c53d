/*
 * Describes one gamepad input as four integers, btn, press, v1 and v2, under Jce tags 0 to 3; it
 * is the element type of GamePadEvent's input list. WriteTo, ReadFrom and Display handle the four
 * fields in tag order.
 */
namespace CloudGame
{
    public sealed class GamePadInput : Wup.Jce.JceStruct
    {
        /// <summary>
        /// An auto-property that defaults to 0, like the three backed properties that follow.
        /// </summary>
        public int btn { get; set; }
        private int _press = default(int);
        public int press
        {
            get
            {
                return this._press;
            }
            set
            {
                this._press = value;
            }
        }
        private int _v1 = default(int);
        public int v1
        {
            get
            {
                return this._v1;
            }
            set
            {
                this._v1 = value;
            }
        }
        private int _v2 = default(int);
        public int v2
        {
            get
            {
                return this._v2;
            }
            set
            {
                this._v2 = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // All four values are ints written with the two-argument Write, in tag order 0 to 3.
            _os.Write(this.btn, 0);
            _os.Write(this.press, 1);
            _os.Write(this.v1, 2);
            _os.Write(this.v2, 3);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read gets the field's current value, which is 0 on a new instance, and a tag
            // number matching WriteTo.
            this.btn = _is.Read<int>(this.btn, 0, false);
            this.press = _is.Read<int>(this.press, 1, false);
            this.v1 = _is.Read<int>(this.v1, 2, false);
            this.v2 = _is.Read<int>(this.v2, 3, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.btn, "btn");
            _dis.Display(this.press, "press");
            _dis.Display(this.v1, "v1");
            _dis.Display(this.v2, "v2");
        }
    }
}
