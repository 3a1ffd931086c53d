/*
 * Holds one price entry made of four int fields, tagged 0 to 3, with no nested structs or strings,
 * so a fresh instance encodes as four zeros. WriteTo and ReadFrom use matching tags, and Display
 * lists the fields by name.
 */
namespace ZENTERIX
{
    public sealed class TVPrice : Wup.Jce.JceStruct
    {
        private int _iTVType;

        public int iTVType
        {
            get
            {
                return this._iTVType;
            }

            set
            {
                this._iTVType = value;
            }
        }

        private int _iPrice;

        public int iPrice
        {
            get
            {
                return this._iPrice;
            }

            set
            {
                this._iPrice = value;
            }
        }

        /// <summary>
        /// Stored separately from iFreeSFansLevel under its own tag, 2; neither level is derived
        /// from the other in this class.
        /// </summary>
        private int _iFreeFansLevel;

        public int iFreeFansLevel
        {
            get
            {
                return this._iFreeFansLevel;
            }

            set
            {
                this._iFreeFansLevel = value;
            }
        }

        private int _iFreeSFansLevel;

        public int iFreeSFansLevel
        {
            get
            {
                return this._iFreeSFansLevel;
            }

            set
            {
                this._iFreeSFansLevel = value;
            }
        }

        /// <summary>
        /// Writes iTVType, iPrice and the two level fields under tags 0, 1, 2 and 3. The reader
        /// depends on these numbers, not on the field names.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iTVType, 0);
            _os.Write(this.iPrice, 1);
            _os.Write(this.iFreeFansLevel, 2);
            _os.Write(this.iFreeSFansLevel, 3);
        }

        /// <summary>
        /// Each tag is optional and the current value is the fallback, so reading a stream that
        /// holds only tags 0 and 1 leaves iFreeFansLevel and iFreeSFansLevel as they were.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iTVType = _is.Read(this.iTVType, 0, false);
            this.iPrice = _is.Read(this.iPrice, 1, false);
            this.iFreeFansLevel = _is.Read(this.iFreeFansLevel, 2, false);
            this.iFreeSFansLevel = _is.Read(this.iFreeSFansLevel, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iTVType, "iTVType");
            _ds.Display(this.iPrice, "iPrice");
            _ds.Display(this.iFreeFansLevel, "iFreeFansLevel");
            _ds.Display(this.iFreeSFansLevel, "iFreeSFansLevel");
        }
    }
}
