/*
 * Holds a vibration setting as three integers, leftmotor, rightmotor and id, under Jce tags 0, 1
 * and 2. WriteTo writes them in that order, ReadFrom reads them back from the same tags and
 * Display prints each by name.
 */
namespace CloudGame
{
    public sealed class GamePadVibration : Wup.Jce.JceStruct
    {
        private int _leftmotor = default(int);
        public int leftmotor
        {
            get
            {
                return this._leftmotor;
            }
            set
            {
                this._leftmotor = value;
            }
        }
        private int _rightmotor = default(int);
        public int rightmotor
        {
            get
            {
                return this._rightmotor;
            }
            set
            {
                this._rightmotor = value;
            }
        }
        /// <summary>
        /// The id comes last, at tag 2. In the request structs, id is the only field and uses tag
        /// 0.
        /// </summary>
        private int _id = default(int);
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.leftmotor, 0);
            _os.Write(this.rightmotor, 1);
            _os.Write(this.id, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Each Read receives the field's current value, which is 0 on a fresh instance.
            this.leftmotor = _is.Read<int>(this.leftmotor, 0, false);
            this.rightmotor = _is.Read<int>(this.rightmotor, 1, false);
            this.id = _is.Read<int>(this.id, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.leftmotor, "leftmotor");
            _dis.Display(this.rightmotor, "rightmotor");
            _dis.Display(this.id, "id");
        }
    }
}
