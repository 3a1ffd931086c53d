/*
 * Request record for the recommendation list, serialized with Jce under the fixed tags 0–5 and 16.
 * It carries a user id, a vContext byte list, the content type, a game id, a location, a filter
 * tag id and a string map. ReadFrom reads every tag as optional.
 */
using System.Collections.Generic;
using Wup;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class UserRecListReq : JceStruct
    {
        public UserRecListReq()
        {
        }

        public UserId tId { get; set; }

        public List<byte> vContext { get; set; }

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

        private int _iGameId;

        public int iGameId 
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

        public LocationPos tLocation { get; set; }

        private string _sFilterTagId = "";

        public string sFilterTagId 
        { 
            get
            {
                return _sFilterTagId;
            }

            set
            {
                _sFilterTagId = value;
            }
        }

        public Dictionary<string, string> mpExtInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // tId and tLocation have no initializer; they are cast to JceStruct to select the
            // struct overload of Write.
            _os.Write((JceStruct)tId, 0);
            _os.Write(vContext, 1);
            _os.Write(iContentType, 2);
            _os.Write(iGameId, 3);
            _os.Write((JceStruct)tLocation, 4);
            _os.Write(sFilterTagId, 5, true);
            // The string map sits at tag 16, leaving 6–15 unused; the cast to IDictionary selects
            // the map overload of Write.
            _os.Write((System.Collections.IDictionary)mpExtInfo, 16);
        }

        /// <summary>
        /// Uses the same tags as WriteTo. Each Read receives the current value and false, and the
        /// struct, list and map results are cast back to their declared types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            vContext = (List<byte>)_is.Read(vContext, 1, false);
            iContentType = _is.Read(iContentType, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
            tLocation = (LocationPos)_is.Read(tLocation, 4, false);
            sFilterTagId = _is.Read(sFilterTagId, 5, false);
            mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 16, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(vContext, "vContext");
			_ds.Display(iContentType, "iContentType");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(tLocation, "tLocation");
			_ds.Display(sFilterTagId, "sFilterTagId");
			_ds.Display(mpExtInfo, "mpExtInfo");
		}
    }
}
