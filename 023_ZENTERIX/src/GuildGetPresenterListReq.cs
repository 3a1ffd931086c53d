/*
 * Serializes a six-field request under tags 0 to 5: a UserId, a guild id, a category given both as
 * an integer and as a name, and a game given both as an integer and as a name. ReadFrom reads the
 * same tags, and Display prints the six fields in order.
 */
using System;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class guildGetPresenterListReq : JceStruct
    {
        public ZENTERIX.UserId tUserId { get; set; }

        private System.Int64 _lGuildId;
        public System.Int64 lGuildId
        {
            get
            {
                return _lGuildId;
            }
            set
            {
                _lGuildId = value;
            }
        }

        private System.Int32 _iCategory;
        public System.Int32 iCategory
        {
            get
            {
                return _iCategory;
            }
            set
            {
                _iCategory = value;
            }
        }

        /// <summary>
        /// The category is carried twice, as iCategory at tag 2 and sCategoryName at tag 3. Nothing
        /// here keeps the two consistent; each is written exactly as set.
        /// </summary>
        private System.String _sCategoryName = "";
        public System.String sCategoryName
        {
            get
            {
                return _sCategoryName;
            }
            set
            {
                _sCategoryName = value;
            }
        }

        private System.Int32 _iGameId;
        public System.Int32 iGameId
        {
            get
            {
                return _iGameId;
            }
            set
            {
                _iGameId = value;
            }
        }

        /// <summary>
        /// Defaults to an empty string like sCategoryName, so unset names go out as empty strings
        /// rather than null.
        /// </summary>
        private System.String _sGameName = "";
        public System.String sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lGuildId, 1);
            _os.Write(iCategory, 2);
            _os.Write(sCategoryName, 3, true);
            _os.Write(iGameId, 4);
            _os.Write(sGameName, 5, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // All six reads are optional. On a new object, a message holding only tags 0 and 1
            // leaves iCategory and iGameId at 0 and both names empty.
            tUserId = (ZENTERIX.UserId) _is.Read<ZENTERIX.UserId>(tUserId, 0, false);
            lGuildId = (System.Int64) _is.Read(lGuildId, 1, false);
            iCategory = (System.Int32) _is.Read(iCategory, 2, false);
            sCategoryName = (System.String) _is.Read(sCategoryName, 3, false);
            iGameId = (System.Int32) _is.Read(iGameId, 4, false);
            sGameName = (System.String) _is.Read(sGameName, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<ZENTERIX.UserId>(tUserId, "tUserId");
            _ds.Display(lGuildId, "lGuildId");
            _ds.Display(iCategory, "iCategory");
            _ds.Display(sCategoryName, "sCategoryName");
            _ds.Display(iGameId, "iGameId");
            _ds.Display(sGameName, "sGameName");
        }
    }
}
