using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Ad slot: id, display type, ad list, sequence number, request id and an extra string map.
    /// </summary>
    public sealed class SlotAd : JceStruct
    {
        public SlotAd()
        {
        }

        private int _id = 0;
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private int _showType = 0;
        public int showType
        {
            get
            {
                return _showType;
            }
            set
            {
                _showType = value;
            }
        }

        private List<AdInfo> _ads = null;
        public List<AdInfo> ads
        {
            get
            {
                return _ads;
            }
            set
            {
                _ads = value;
            }
        }

        private int _seq = 0;
        public int seq
        {
            get
            {
                return _seq;
            }
            set
            {
                _seq = value;
            }
        }

        private string _rid = "";
        public string rid
        {
            get
            {
                return _rid;
            }
            set
            {
                _rid = value;
            }
        }

        private Dictionary<string, string> _extra = null;
        public Dictionary<string, string> extra
        {
            get
            {
                return _extra;
            }
            set
            {
                _extra = value;
            }
        }

        /// <summary>
        /// seq is written at tag 3, after the ad list at 2, so tag order is not the same as type
        /// grouping. Keep this sequence when adding fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_id, 0);
            _os.Write(_showType, 1);
            _os.Write(_ads, 2);
            _os.Write(_seq, 3);
            _os.Write(_rid, 4, true);
            _os.Write(_extra, 5);
        }

        /// <summary>
        /// Reads tags 0 to 5 in the order WriteTo uses. A fresh slot missing the ads or extra tag
        /// keeps those fields null, so callers must check before iterating.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._id = _is.Read(_id, 0, false);
            this._showType = _is.Read(_showType, 1, false);
            // The list is cast to AdInfo elements. A mismatched element type on tag 2 throws
            // InvalidCastException.
            this._ads = (List<AdInfo>)_is.Read(_ads, 2, false);
            this._seq = _is.Read(_seq, 3, false);
            this._rid = _is.Read(_rid, 4, false);
            this._extra = (Dictionary<string, string>)_is.Read(_extra, 5, false);
        }

        /// <summary>
        /// Prints the slot for logs. Nested ads are printed through the displayer one level down,
        /// under "ads".
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_id, "id");
            _ds.Display(_showType, "showType");
            _ds.Display(_ads, "ads");
            _ds.Display(_seq, "seq");
            _ds.Display(_rid, "rid");
            _ds.Display(_extra, "extra");
        }

    }
}
