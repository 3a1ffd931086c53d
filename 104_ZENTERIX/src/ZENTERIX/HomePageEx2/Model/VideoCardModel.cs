/*
 * View model for a video card's upload time and duration text. Assigning iCTime as Unix seconds
 * converts it to local time and stores a relative label from GetFormattedTimeDifference in sCTime.
 * The label is computed once at that moment and is not refreshed later.
 */
using BelvaTra.UI;
using System;

namespace Zenterix.HomePageEx2.Model
{
    public class VideoCardModel : ViewModelBase
    {
        public long lVid { get; set; }

        public long iCTime
        {
            get { return 0; }//获取的时候暂时不做处理
            set
            {
                // FromUnixTimeSeconds throws for seconds outside the range DateTimeOffset
                // supports, and nothing in this setter catches it.
                DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeSeconds(value).ToLocalTime();
                sCTime = GetFormattedTimeDifference(dateTimeOffset);
            }
        }
        public string sCTime
        {
            get { return _sCTime; }
            set { Set(() => sCTime, ref _sCTime, value); }
        }
        public string _sCTime = "";

        public string sVideoDuration
        {
            get { return _sVideoDuration; }
            set { Set(() => sVideoDuration, ref _sVideoDuration, value); }
        }
        public string _sVideoDuration = "";

        /// <summary>
        /// Relative label for elapsed time, e.g. 36 hours gives "昨天" and 10 days gives "一周前". Under
        /// one day, a future time included, gives "HH:mm".
        /// </summary>
        public string GetFormattedTimeDifference(DateTimeOffset dateTimeOffset)
        {
            TimeSpan timeDifference = DateTimeOffset.Now - dateTimeOffset;

            try
            {
                // Other bands: 2 to under 7 days gives MM-dd, 30 to under 365 gives MM.dd, and 730
                // or more gives 两年前. For example, 400 days falls between 365 and 730 and gives
                // 一年前.
                if (timeDifference.TotalDays < 1)
                {
                    return dateTimeOffset.ToString("HH:mm");
                }
                else if (timeDifference.TotalDays >= 1 && timeDifference.TotalDays < 2)
                {
                    return "昨天";
                }
                else if (timeDifference.TotalDays >= 2 && timeDifference.TotalDays < 7)
                {
                    return dateTimeOffset.ToString("MM-dd");
                }
                else if (timeDifference.TotalDays >= 7 && timeDifference.TotalDays < 30)
                {
                    return "一周前";
                }
                else if (timeDifference.TotalDays >= 30 && timeDifference.TotalDays < 365)
                {
                    return dateTimeOffset.ToString("MM.dd");
                }
                else if (timeDifference.TotalDays >= 365 && timeDifference.TotalDays < 730)
                {
                    return "一年前";
                }
                else
                {
                    return "两年前";
                }
            }
            catch (Exception ex)
            {
                // 添加错误处理
                LogHelper.LogError("GetFormattedTimeDifference error:" + ex.Message);
            }

            // Reached only if the formatting above throws.
            return dateTimeOffset.ToString("MM-dd");
        }
    }
}
