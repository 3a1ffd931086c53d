/*
 * Serializes a paged list request of eight fields: a UserId, a channel id, iDayType, two ordering
 * selectors, a page number and size, and a nickname search string. WriteTo writes these under tags
 * 0 through 7 in declaration order, and ReadFrom reads them back by the same tags. Adding a field
 * therefore means giving it a new tag rather than shifting the existing ones. Display prints the
 * same eight fields for logs.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetProfileTimePCUListReq : JceStruct
    {
        public ZENTERIX.UserId tUserId { get; set; }

        private System.Int64 _lChannelId;
        public System.Int64 lChannelId
        {
            get
            {
                return _lChannelId;
            }
            set
            {
                _lChannelId = value;
            }
        }

        private System.Int32 _iDayType;
        public System.Int32 iDayType
        {
            get
            {
                return _iDayType;
            }
            set
            {
                _iDayType = value;
            }
        }

        /// <summary>
        /// iOrderBy and iOrderType are both plain integers with no checks here, so whatever the
        /// caller sets goes onto the wire unchanged.
        /// </summary>
        private System.Int32 _iOrderBy;
        public System.Int32 iOrderBy
        {
            get
            {
                return _iOrderBy;
            }
            set
            {
                _iOrderBy = value;
            }
        }

        private System.Int32 _iOrderType;
        public System.Int32 iOrderType
        {
            get
            {
                return _iOrderType;
            }
            set
            {
                _iOrderType = value;
            }
        }

        /// <summary>
        /// iPage and iPageSize are sent as given; this class does not reject a zero or negative
        /// value.
        /// </summary>
        private System.Int32 _iPage;
        public System.Int32 iPage
        {
            get
            {
                return _iPage;
            }
            set
            {
                _iPage = value;
            }
        }

        private System.Int32 _iPageSize;
        public System.Int32 iPageSize
        {
            get
            {
                return _iPageSize;
            }
            set
            {
                _iPageSize = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string, so a request with no search text still writes a non-null
        /// string at tag 7.
        /// </summary>
        private System.String _sSearchNick = "";
        public System.String sSearchNick
        {
            get
            {
                return _sSearchNick;
            }
            set
            {
                _sSearchNick = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lChannelId, 1);
            _os.Write(iDayType, 2);
            _os.Write(iOrderBy, 3);
            _os.Write(iOrderType, 4);
            _os.Write(iPage, 5);
            _os.Write(iPageSize, 6);
            _os.Write(sSearchNick, 7, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every read has required=false, so a message carrying only some of tags 0 to 7 still
            // parses. Absent fields keep the values they held before the call; for example, a
            // fresh object keeps iPage at 0 and sSearchNick at the empty string.
            tUserId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            lChannelId = (System.Int64) _is.Read(lChannelId, 1, false);
            iDayType = (System.Int32) _is.Read(iDayType, 2, false);
            iOrderBy = (System.Int32) _is.Read(iOrderBy, 3, false);
            iOrderType = (System.Int32) _is.Read(iOrderType, 4, false);
            iPage = (System.Int32) _is.Read(iPage, 5, false);
            iPageSize = (System.Int32) _is.Read(iPageSize, 6, false);
            sSearchNick = (System.String) _is.Read(sSearchNick, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(iDayType, "iDayType");
            _ds.Display(iOrderBy, "iOrderBy");
            _ds.Display(iOrderType, "iOrderType");
            _ds.Display(iPage, "iPage");
            _ds.Display(iPageSize, "iPageSize");
            _ds.Display(sSearchNick, "sSearchNick");
        }
    }
}
