using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Product fields: four strings at tags 0 to 3, three longs at tags 4 to 6, and sAction at tag
    /// 7. A new field needs tag 8 or higher so that existing tags keep their meaning.
    /// </summary>
    public sealed class GoodsDetail : JceStruct {
        private string _spuId = "";
        public string spuId {
            get {
                return this._spuId;
            }
            set {
                this._spuId = value;
            }
        }

        private string _platform = "";
        public string platform {
            get {
                return this._platform;
            }
            set {
                this._platform = value;
            }
        }

        private string _name = "";
        public string name {
            get {
                return this._name;
            }
            set {
                this._name = value;
            }
        }

        private string _imageUrl = "";
        public string imageUrl {
            get {
                return this._imageUrl;
            }
            set {
                this._imageUrl = value;
            }
        }

        /// <summary>
        /// The three prices are stored as received. No check ties minPrice to maxPrice or
        /// marketPrice, and the shown code applies no rounding or scaling.
        /// </summary>
        private long _minPrice;
        public long minPrice {
            get {
                return this._minPrice;
            }
            set {
                this._minPrice = value;
            }
        }

        private long _maxPrice;
        public long maxPrice {
            get {
                return this._maxPrice;
            }
            set {
                this._maxPrice = value;
            }
        }

        private long _marketPrice;
        public long marketPrice {
            get {
                return this._marketPrice;
            }
            set {
                this._marketPrice = value;
            }
        }

        private string _sAction = "";
        public string sAction {
            get {
                return this._sAction;
            }
            set {
                this._sAction = value;
            }
        }

        /// <summary>
        /// Fields are written in tag order. ReadFrom and Display follow the same sequence, so a
        /// reorder has to be made in all three together.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.spuId, 0, true);
            _os.Write(this.platform, 1, true);
            _os.Write(this.name, 2, true);
            _os.Write(this.imageUrl, 3, true);
            _os.Write(this.minPrice, 4);
            _os.Write(this.maxPrice, 5);
            _os.Write(this.marketPrice, 6);
            _os.Write(this.sAction, 7, true);
        }

        /// <summary>
        /// Every read passes false, so a field the sender left out keeps its current value ("" or 0
        /// on a new instance).
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.spuId = _is.Read(this.spuId, 0, false);
            this.platform = _is.Read(this.platform, 1, false);
            this.name = _is.Read(this.name, 2, false);
            this.imageUrl = _is.Read(this.imageUrl, 3, false);
            this.minPrice = _is.Read(this.minPrice, 4, false);
            this.maxPrice = _is.Read(this.maxPrice, 5, false);
            this.marketPrice = _is.Read(this.marketPrice, 6, false);
            this.sAction = _is.Read(this.sAction, 7, false);
        }

        /// <summary>
        /// Display labels repeat the property names. They only label debug text and have no effect
        /// on the wire format.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.spuId, "spuId");
            _ds.Display(this.platform, "platform");
            _ds.Display(this.name, "name");
            _ds.Display(this.imageUrl, "imageUrl");
            _ds.Display(this.minPrice, "minPrice");
            _ds.Display(this.maxPrice, "maxPrice");
            _ds.Display(this.marketPrice, "marketPrice");
            _ds.Display(this.sAction, "sAction");
        }
    }
}
