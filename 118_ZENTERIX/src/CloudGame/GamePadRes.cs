/*
 * Holds three integers, code, sn and id, under Jce tags 0, 1 and 2. WriteTo writes them in that
 * order, ReadFrom reads them back from the same tags and Display prints each by name.
 */
namespace CloudGame
{
    public sealed class GamePadRes : Wup.Jce.JceStruct
    {
        private int _code = default(int);
        public int code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }
        /// <summary>
        /// Shares its name with the single field of GamePadPlugInReq, which places it at tag 0;
        /// here it sits at tag 1.
        /// </summary>
        private int _sn = default(int);
        public int sn
        {
            get
            {
                return this._sn;
            }
            set
            {
                this._sn = value;
            }
        }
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
            _os.Write(this.code, 0);
            _os.Write(this.sn, 1);
            _os.Write(this.id, 2);
        }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Every field starts at 0, and each Read receives that current value with its tag.
            this.code = _is.Read<int>(this.code, 0, false);
            this.sn = _is.Read<int>(this.sn, 1, false);
            this.id = _is.Read<int>(this.id, 2, false);
        }
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _dis = new Wup.Jce.JceDisplayer(_os, _level);
            _dis.Display(this.code, "code");
            _dis.Display(this.sn, "sn");
            _dis.Display(this.id, "id");
        }
    }
}
