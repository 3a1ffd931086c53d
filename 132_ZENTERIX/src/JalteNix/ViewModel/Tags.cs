/*
 * Data holders for the view: PersonTag and LiveTag inherit ViewModelBase and push every property
 * write through Set with the property name, so bound controls get change notifications, while
 * MaiTag and ChannelTag are plain auto-properties with no notifications. LiveTag's attendee count
 * also drives its popularity text, which the sPopularity setter shortens into 万 or 亿 units.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.JalteNix.ViewModel
{
    public class PersonTag : ViewModelBase
    {
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set{ Set("sNick",ref _sNick,value);}
        }

        private int _iUserLevel;
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { Set("iUserLevel", ref _iUserLevel, value); }
        }

        private int _iNobleLevel;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { Set("iNobleLevel", ref _iNobleLevel, value); }
        }

        private int _iGuardLevel;
        public int iGuardLevel
        {
            get { return _iGuardLevel; }
            set { Set("iGuardLevel", ref _iGuardLevel, value); }
        }
    }

    /// <summary>
    /// Plain data: changing a property here after it is bound will not update the view.
    /// </summary>
    public class MaiTag
    {
        public int iIndex { get; set; } // 座位号
        public long lUid { get; set; }
        public string sNick { get; set; }
    }

    public class LiveTag : ViewModelBase
    {
        private long _lUid; 
        public long lUid
        {
            get { return _lUid; }
            set { Set("lUid", ref _lUid, value); }
        }

        private long _lChannelId; 
        public long lChannelId
        {
            get { return _lChannelId; }
            set { Set("lChannelId", ref _lChannelId, value); }
        }

        private long _lSubchannel;
        public long lSubchannel
        {
            get { return _lSubchannel; }
            set { Set("lSubchannel", ref _lSubchannel, value); }
        }

        private int _iAttendeeCount;
        public int iAttendeeCount
        {
            get { return _iAttendeeCount; }
            set
            {
                // Reformats sPopularity on every write, even when Set finds the count unchanged;
                // for example, a count of 123456 shows as 12.3万.
                Set("iAttendeeCount", ref _iAttendeeCount, value);
                sPopularity = _iAttendeeCount.ToString();
            }
        }

        /// <summary>
        /// Starts as "0" so the text matches a zero attendee count before any write.
        /// </summary>
        private string _sPopularity = "0";
        public string sPopularity
        {
            get { return _sPopularity; }
            set
            {
                try
                {
                    // Working copy that starts as the raw input, so text that already contains 万
                    // is stored unchanged.
                    var sPopularity = value;
                    if (!value.Contains("万"))
                    {
                        // Throws on text that is not a whole number, including text with 亿, and a
                        // null value has already thrown on Contains; both cases land in the catch,
                        // which stores the raw value.
                        var popularity = long.Parse(value.ToString());
                        sPopularity = popularity.ToString();
                        // Values up to 9999 keep the parsed digits, so "0042" becomes "42".
                        if (popularity > 99999999)
                        {
                            // Whole 亿 plus one truncated decimal digit: 250000000 gives 2, and
                            // 50000000 / 10000000 = 5, so the text is "2.5亿".
                            var wan = popularity / 100000000;
                            var wan1 = popularity % 100000000 / 10000000;
                            sPopularity = $"{wan}.{wan1}亿";
                        }
                        else if (popularity > 9999)
                        {
                            // Same scheme with 万: 123456 gives 12, and 3456 / 1000 = 3, so
                            // "12.3万"; digits are cut, not rounded, so 19999 shows "1.9万".
                            var wan = popularity / 10000;
                            var wan1 = popularity % 10000 / 1000;
                            sPopularity = $"{wan}.{wan1}万";
                        }
                    }
                    Set("sPopularity", ref _sPopularity, sPopularity);
                }
                catch
                {
                    Set("sPopularity", ref _sPopularity, value);
                }
            }
        }

        private string _sNick;
        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        private string _sGameName;
        public string sGameName
        {
            get { return _sGameName; }
            set { Set("sGameName", ref _sGameName, value); }
        }

        private string _sLiveDesc;
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set { Set("sLiveDesc", ref _sLiveDesc, value); }
        }

        private string _sVideoCaptureUrl;
        public string sVideoCaptureUrl
        {
            get { return _sVideoCaptureUrl; }
            set
            {
                Set("sVideoCaptureUrl", ref _sVideoCaptureUrl, value);
            }
        }
    }

    public class ChannelTag
    {
        public long lTid { get; set; }
        public long lSTid { get; set; }
        public long lSid { get; set; }
        public long lPid { get; set; }
        public bool bIsZenterix { get; set; }
        public bool bIsLive { get; set; }
        public bool bIsPwd { get; set; }

        public string sNick { get; set; }
        public string sChannel { get; set; }

        public string sLogo { get; set; }

    }
}
