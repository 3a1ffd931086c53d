/*
 * Holds bindable data for one ranking entry: user and channel ids, a live flag, score, rank,
 * nickname, header picture URL, and game and room ids. Each value is stored through
 * ViewModelBase.Set, and ResetDefault clears an instance through the same setters.
 */
using System;

using BelvaTra.UILibrary.Helper;


namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class RankingViewData: ViewModelBase
    {
        private long _lUid = 0;
        /// <summary>
        /// uid
        /// </summary>
        public long lUid
        {
            get { return _lUid; }
            set { Set(nameof(lUid), ref _lUid, value); }
        }

        private long _lPid = 0;
        /// <summary>
        /// pid
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { Set(nameof(lPid), ref _lPid, value); }
        }

        private long _lTid = 0;
        /// <summary>
        /// tid
        /// </summary>
        public long lTid
        {
            get { return _lTid; }
            set { Set(nameof(lTid), ref _lTid, value); }
        }

        private long _lSid = 0;
        /// <summary>
        /// sid
        /// </summary>
        public long lSid
        {
            get { return _lSid; }
            set { Set(nameof(lSid), ref _lSid, value); }
        }

        private bool _bRankAnchorLiving = false;
        /// <summary>
        /// rankAnchorLiving
        /// </summary>
        public bool bRankAnchorLiving
        {
            get { return _bRankAnchorLiving; }
            set { Set(nameof(bRankAnchorLiving), ref _bRankAnchorLiving, value); }
        }

        private long _lYYId = 0;
        /// <summary>
        /// yyid
        /// </summary>
        public long lYYId
        {
            get { return _lYYId; }
            set { Set(nameof(lYYId), ref _lYYId, value); }
        }

        private int _iScore = 0;
        /// <summary>
        /// iscore
        /// </summary>
        public int iScore
        {
            get { return _iScore; }
            set { Set(nameof(iScore), ref _iScore, value); }
        }

        private int _iRank = 0;
        /// <summary>
        /// irank
        /// </summary>
        public int iRank
        {
            get { return _iRank; }
            set { Set(nameof(iRank), ref _iRank, value); }
        }

        /// <summary>
        /// The nickname starts as a single space, while the header picture URL below starts empty.
        /// </summary>
        private string _sNickName = " ";
        public string sNickName
        {
            get { return _sNickName; }
            set { Set(nameof(sNickName), ref _sNickName, value); }
        }

        private string _sHeaderPicUrl = "";
        public string sHeaderPicUrl
        {
            get { return _sHeaderPicUrl; }
            set { Set(nameof(sHeaderPicUrl), ref _sHeaderPicUrl, value); }
        }

        private Int32 _iGameId = 0;
        public Int32 iGameId
        {
            get { return _iGameId; }
            set { Set(nameof(iGameId), ref _iGameId, value); }
        }

        private Int32 _iRoomId = 0;
        public Int32 iRoomId
        {
            get { return _iRoomId; }
            set { Set(nameof(iRoomId), ref _iRoomId, value); }
        }

        /// <summary>
        /// Writes through the public setters rather than the backing fields, so each cleared value
        /// passes through Set like any other assignment. Each property it names goes back to 0,
        /// false or a single space.
        /// </summary>
        public void ResetDefault()
        {
            lUid = 0;
            lTid = 0;
            lSid = 0;
            bRankAnchorLiving = false;
            lYYId = 0;
            iScore = 0;
            iRank = 0;
            sNickName = " ";
            sHeaderPicUrl = " ";
            iGameId = 0;
            iRoomId = 0;
        }
    }
}
