/*
 * Defines one recommended-list entry and its Jce wire format. Each property is written and read
 * under a fixed numeric tag. Tags, not member order, identify fields on the wire, so they must
 * match the peer's definition and must not be renumbered. String fields start as empty strings,
 * while the list fields and tMCard start as null. WriteTo, ReadFrom and Display walk the fields in
 * the same tag order.
 */
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserRecItem : JceStruct
    {
        public UserRecItem()
        {
        }

        private int _iContentType;

        public int iContentType 
        { 
            get
            {
                return _iContentType;
            }

            set
            {
                _iContentType = value;
            }
        }

        private string _sAction = "";

        public string sAction 
        { 
            get
            {
                return _sAction;
            }

            set
            {
                _sAction = value;
            }
        }

        private string _sCoverUrl = "";

        public string sCoverUrl 
        { 
            get
            {
                return _sCoverUrl;
            }

            set
            {
                _sCoverUrl = value;
            }
        }

        private string _sTitle = "";

        public string sTitle 
        { 
            get
            {
                return _sTitle;
            }

            set
            {
                _sTitle = value;
            }
        }

        private string _sSubTitle = "";

        public string sSubTitle 
        { 
            get
            {
                return _sSubTitle;
            }

            set
            {
                _sSubTitle = value;
            }
        }

        /// <summary>
        /// The auto-properties for lists and tMCard have no initializer and stay null until they
        /// are assigned or read.
        /// </summary>
        public List<CornerMark> vCornerMarks { get; set; }

        private int _iViewType;

        public int iViewType 
        { 
            get
            {
                return _iViewType;
            }

            set
            {
                _iViewType = value;
            }
        }

        private string _sAvatar = "";

        public string sAvatar 
        { 
            get
            {
                return _sAvatar;
            }

            set
            {
                _sAvatar = value;
            }
        }

        private string _sPreviewUrl = "";

        public string sPreviewUrl 
        { 
            get
            {
                return _sPreviewUrl;
            }

            set
            {
                _sPreviewUrl = value;
            }
        }

        private string _sTraceId = "";

        public string sTraceId 
        { 
            get
            {
                return _sTraceId;
            }

            set
            {
                _sTraceId = value;
            }
        }

        public List<FilterTag> vTags { get; set; }

        private string _sId = "";

        public string sId 
        { 
            get
            {
                return _sId;
            }

            set
            {
                _sId = value;
            }
        }

        public List<FilterTag> vInterestTags { get; set; }

        private string _sNickName = "";

        public string sNickName 
        { 
            get
            {
                return _sNickName;
            }

            set
            {
                _sNickName = value;
            }
        }

        public MCard tMCard { get; set; }

        /// <summary>
        /// Lists are cast to object and tMCard to JceStruct, which selects those Write overloads.
        /// Strings take an extra true argument that the int writes do not take.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iContentType, 0);
            _os.Write(sAction, 1, true);
            _os.Write(sCoverUrl, 2, true);
            _os.Write(sTitle, 3, true);
            _os.Write(sSubTitle, 4, true);
            _os.Write((object)vCornerMarks, 5);
            _os.Write(iViewType, 6);
            _os.Write(sAvatar, 7, true);
            _os.Write(sPreviewUrl, 8, true);
            _os.Write(sTraceId, 9, true);
            _os.Write((object)vTags, 10);
            _os.Write(sId, 11, true);
            _os.Write((object)vInterestTags, 12);
            _os.Write(sNickName, 13, true);
            // Tag numbering jumps from 13 to 27 here, and ReadFrom reads from the same tag 27.
            _os.Write((JceStruct)tMCard, 27);
        }

        /// <summary>
        /// Every field is read as optional (false), with its current value passed in. List and
        /// struct results are cast back to their declared types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            iContentType = _is.Read(iContentType, 0, false);
            sAction = _is.Read(sAction, 1, false);
            sCoverUrl = _is.Read(sCoverUrl, 2, false);
            sTitle = _is.Read(sTitle, 3, false);
            sSubTitle = _is.Read(sSubTitle, 4, false);
            vCornerMarks = (List<CornerMark>)_is.Read(vCornerMarks, 5, false);
            iViewType = _is.Read(iViewType, 6, false);
            sAvatar = _is.Read(sAvatar, 7, false);
            sPreviewUrl = _is.Read(sPreviewUrl, 8, false);
            sTraceId = _is.Read(sTraceId, 9, false);
            vTags = (List<FilterTag>)_is.Read(vTags, 10, false);
            sId = _is.Read(sId, 11, false);
            vInterestTags = (List<FilterTag>)_is.Read(vInterestTags, 12, false);
            sNickName = _is.Read(sNickName, 13, false);
            tMCard = (MCard)_is.Read(tMCard, 27, false);
        }

        /// <summary>
        /// Prints each field by name at the given indent level through JceDisplayer, in the same
        /// order as the tags.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iContentType, "iContentType");
			_ds.Display(sAction, "sAction");
			_ds.Display(sCoverUrl, "sCoverUrl");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubTitle, "sSubTitle");
			_ds.Display(vCornerMarks, "vCornerMarks");
			_ds.Display(iViewType, "iViewType");
			_ds.Display(sAvatar, "sAvatar");
			_ds.Display(sPreviewUrl, "sPreviewUrl");
			_ds.Display(sTraceId, "sTraceId");
			_ds.Display(vTags, "vTags");
			_ds.Display(sId, "sId");
			_ds.Display(vInterestTags, "vInterestTags");
			_ds.Display(sNickName, "sNickName");
			_ds.Display(tMCard, "tMCard");
		}
    }
}
