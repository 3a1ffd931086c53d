/*
 * Holds one recommended live stream for display, and each property raises change notification
 * through MvvmLight's ViewModelBase.Set when its value changes. Popularity is kept as display
 * text: setting iAttendeeCount also sets sPopularity, whose setter shortens plain numbers using 万
 * (ten thousand) and 亿 (hundred million). sAvatarUrl starts as a packaged image resource, and
 * bIsEmptyTypeItem is a plain flag.
 */
namespace Zenterix.WatchFrame.InformationView.ViewModel
{
    using GalaSoft.MvvmLight;
    using System;

    public class RecommendLiveInfo : ViewModelBase
    {
        private long _lChannelId;
        /// <summary>
        /// Default avatar image, shown until sAvatarUrl is set.
        /// </summary>
        private string _sAvatarUrl = "pack://application:,,,/Zenterix.WatchFrame.InformationView;Component/Resources/Association/assoheader.png";
        private string _sGameName;
        private string _sLiveDesc;
        private string _sNick;
        /// <summary>
        /// Shows "0" until a count or text is set.
        /// </summary>
        private string _sPopularity = "0";
        private string _sVideoCaptureUrl;
        private long _lSubchannel;
        private long _lUid;
        private int _iAttendeeCount;

        /// <summary>
        /// Auto-property: unlike every other property here, changing it raises no PropertyChanged.
        /// </summary>
        public bool bIsEmptyTypeItem { get; set; }

        public int iAttendeeCount
        {
            get
            {
                return this._iAttendeeCount;
            }
            set
            {
                // Stores the raw count, then passes its decimal text through sPopularity, so 56789
                // attendees shows as 5.6万; the trailing false, used by every setter here, turns
                // off the Messenger broadcast.
                base.Set<int>("iAttendeeCount", ref this._iAttendeeCount, value, false);
                this.sPopularity = this._iAttendeeCount.ToString();
            }
        }

        public long lChannelId
        {
            get
            {
                return this._lChannelId;
            }
            set
            {
                base.Set<long>("lChannelId", ref this._lChannelId, value, false);
            }
        }

        public long lSubchannel
        {
            get
            {
                return this._lSubchannel;
            }
            set
            {
                base.Set<long>("lSubchannel", ref this._lSubchannel, value, false);
            }
        }

        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                base.Set<long>("lUid", ref this._lUid, value, false);
            }
        }

        public string sAvatarUrl
        {
            get
            {
                return this._sAvatarUrl;
            }
            set
            {
                base.Set<string>("sAvatarUrl", ref this._sAvatarUrl, value, false);
            }
        }

        public string sGameName
        {
            get
            {
                return this._sGameName;
            }
            set
            {
                base.Set<string>("sGameName", ref this._sGameName, value, false);
            }
        }

        public string sLiveDesc
        {
            get
            {
                return this._sLiveDesc;
            }
            set
            {
                base.Set<string>("sLiveDesc", ref this._sLiveDesc, value, false);
            }
        }

        public string sNick
        {
            get
            {
                return this._sNick;
            }
            set
            {
                base.Set<string>("sNick", ref this._sNick, value, false);
            }
        }

        public string sPopularity
        {
            get
            {
                return this._sPopularity;
            }
            set
            {
                try
                {
                    string popularity = value;
                    // Text that already contains 万 is treated as formatted and stored unchanged;
                    // any other text must parse as a whole number.
                    if (!value.Contains("万"))
                    {
                        // A null or non-numeric value throws here or in Contains and goes to the
                        // catch block, which stores the value as given.
                        long count = long.Parse(value.ToString());
                        // Normalises the digits, e.g. "0042" becomes "42".
                        popularity = count.ToString();
                        // Above 99,999,999 the text becomes whole hundred-millions plus one
                        // truncated tenths digit, e.g. 123,456,789 becomes 1.2亿.
                        if (count > 0x5f5e0ffL)
                        {
                            long hundredMillions = count / 0x5f5e100L;
                            long tenMillions = (count % 0x5f5e100L) / 0x989680L;
                            popularity = string.Format("{0}.{1}亿", hundredMillions, tenMillions);
                        }
                        else if (count > 0x270fL)
                        {
                            // Reached for 10,000 through 99,999,999: ten-thousands plus one
                            // truncated digit, so 56,789 gives 5.6万 and 10,000 gives 1.0万; counts
                            // of 9999 or less, negatives included, keep their plain digits.
                            long tenThousands = count / 0x2710L;
                            long thousands = (count % 0x2710L) / 0x3e8L;
                            popularity = string.Format("{0}.{1}万", tenThousands, thousands);
                        }
                    }
                    base.Set<string>("sPopularity", ref this._sPopularity, popularity, false);
                }
                catch
                {
                    // Fallback path: stores the value exactly as given, null included.
                    base.Set<string>("sPopularity", ref this._sPopularity, value, false);
                }
            }
        }

        public string sVideoCaptureUrl
        {
            get
            {
                return this._sVideoCaptureUrl;
            }
            set
            {
                base.Set<string>("sVideoCaptureUrl", ref this._sVideoCaptureUrl, value, false);
            }
        }
    }
}
