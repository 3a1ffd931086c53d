/*
 * A plain data holder for one subscription entry, with no logic of its own.
 */
namespace Zenterix.Person.Model
{
    internal class SubscribeItem
    {
        /// <summary>
        /// Numeric and bool properties start at 0 and false when no value is supplied.
        /// </summary>
        public long lUserId { get; set; }

        public string sNick { get; set; }

        public string sGame { get; set; }

        public bool bLive { get; set; }

        public bool bPlayback { get; set; }  //replay

        public int iSourceType { get; set; }
                                                            
        public int iGameId { get; set; }                                                           

        public long lEndTime { get; set; }                                                           

        public bool bShowSchedule { get; set; }

        /// <summary>
        /// The text properties initialised to "" never start null, while sNick, sGame and sCount
        /// do, so readers must null-check those three.
        /// </summary>
        public string sLiveDesc { get; set; } = "";

        public string sCoverImageUrl { get; set; } = "";

        public string sCount { get; set; }
        public int iGameType { get; set; }

        public string sScheduleTime { get; set; } = "";

        public string sScheduleDescription { get; set; } = "";

        public long lPresenterId { get; set; }

        public string sAvtar { get; set; } = "";
    }

}
