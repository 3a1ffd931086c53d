/*
 * Plain data for one room search result: avatar URL, screenshot, nick, intro, game name and id,
 * attendee count, room id, presenter uid and a live flag. The hand-written properties only store
 * to their backing fields and raise no change notification. They therefore behave like
 * auto-properties, and a bound view does not refresh when one of them is set later.
 */
namespace DaldeVio.Module.Search.Model
{
    public class RoomIdModel
    {
        public string sAvtarUrl { get; set; } = "";
        private string _sLiveIntro = "";
        public string sLiveIntro
        {
            get
            {
                return _sLiveIntro;
            }
            set
            {
                _sLiveIntro = value;
            }
        }

        private string _sNick = "";
        public string sNick
        {
            get
            {
                return _sNick;
            }
            set
            {
                _sNick = value;
            }
        }
        private string _sGameName = "";
        public string sGameName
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

        /// <summary>
        /// Numeric fields start at 0 and bLive at false when not set.
        /// </summary>
        private long _lAttendeeCount;
        public long lAttendeeCount
        {
            get
            {
                return _lAttendeeCount;
            }
            set
            {
                _lAttendeeCount = value;
            }
        }

        /// <summary>
        /// Room ids are held as int, while presenter uid and attendee count use long, so a room id
        /// above Int32.MaxValue cannot be stored here.
        /// </summary>
        private int _iRoomId;
        public int iRoomId
        {
            get
            {
                return _iRoomId;
            }
            set
            {
                _iRoomId = value;
            }
        }
        private string _sScreenshot = "";
        public string sScreenshot
        {
            get
            {
                return _sScreenshot;
            }
            set
            {
                _sScreenshot = value;
            }
        }

        private bool _bLive;
        public bool bLive
        {
            get
            {
                return _bLive;
            }
            set
            {
                _bLive = value;
            }
        }

        private long _lPresenterUid;
        public long lPresenterUid
        {
            get
            {
                return _lPresenterUid;
            }
            set
            {
                _lPresenterUid = value;
            }
        }

        public int iGameId { get; set; } = 0;
    }
}
