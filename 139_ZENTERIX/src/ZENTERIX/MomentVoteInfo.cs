using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A poll: its id, title, options, per-key counts and the user's own choices. The collection
    /// fields start as null, not as empty collections.
    /// </summary>
    public sealed class MomentVoteInfo : JceStruct
    {
        public MomentVoteInfo()
        {
        }

        private string _sVoteId = "";
        public string sVoteId
        {
            get
            {
                return _sVoteId;
            }
            set
            {
                _sVoteId = value;
            }
        }

        private string _sVoteTitle = "";
        public string sVoteTitle
        {
            get
            {
                return _sVoteTitle;
            }
            set
            {
                _sVoteTitle = value;
            }
        }

        private List<MomentVoteOption> _vVoteOption = null;
        public List<MomentVoteOption> vVoteOption
        {
            get
            {
                return _vVoteOption;
            }
            set
            {
                _vVoteOption = value;
            }
        }

        private Dictionary<string, long> _mItemCount = null;
        public Dictionary<string, long> mItemCount
        {
            get
            {
                return _mItemCount;
            }
            set
            {
                _mItemCount = value;
            }
        }

        private List<string> _vUserChoose = null;
        public List<string> vUserChoose
        {
            get
            {
                return _vUserChoose;
            }
            set
            {
                _vUserChoose = value;
            }
        }

        private int _iVoteShowStyle = 0;
        public int iVoteShowStyle
        {
            get
            {
                return _iVoteShowStyle;
            }
            set
            {
                _iVoteShowStyle = value;
            }
        }

        /// <summary>
        /// The two string fields take tags 0 and 1, then the three collections take 2 to 4 and the
        /// style flag takes 5.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(_sVoteId, 0, true);
            _os.Write(_sVoteTitle, 1, true);
            _os.Write(_vVoteOption, 2);
            _os.Write(_mItemCount, 3);
            _os.Write(_vUserChoose, 4);
            _os.Write(_iVoteShowStyle, 5);
        }

        /// <summary>
        /// Reads tags 0 to 5 in the order WriteTo writes them. With the required flag off, a
        /// missing collection tag leaves that field as it was, which is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this._sVoteId = _is.Read(_sVoteId, 0, false);
            this._sVoteTitle = _is.Read(_sVoteTitle, 1, false);
            this._vVoteOption = (List<MomentVoteOption>)_is.Read(_vVoteOption, 2, false);
            // Counts are held as long, so the map has to be read with string keys and long values.
            // A map sent with other key or value types fails this cast.
            this._mItemCount = (Dictionary<string, long>)_is.Read(_mItemCount, 3, false);
            this._vUserChoose = (List<string>)_is.Read(_vUserChoose, 4, false);
            this._iVoteShowStyle = _is.Read(_iVoteShowStyle, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(_sVoteId, "sVoteId");
            _ds.Display(_sVoteTitle, "sVoteTitle");
            _ds.Display(_vVoteOption, "vVoteOption");
            _ds.Display(_mItemCount, "mItemCount");
            _ds.Display(_vUserChoose, "vUserChoose");
            _ds.Display(_iVoteShowStyle, "iVoteShowStyle");
        }

    }
}
