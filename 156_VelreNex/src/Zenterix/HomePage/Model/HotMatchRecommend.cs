/*
 * Classes that mirror the JSON reply shown in the summary: a root with status, data, msg and
 * nowTime, and a data object holding a live count and two item lists. Property names are spelled
 * exactly like the JSON keys, so name-based deserialization can bind them without attributes.
 */
using System.Collections.Generic;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// 数据返回
    /// {
	///"status":200,
	///"data":{
	///	"liveTotalCount":0,
	///	"hotProfileLs":[],
	///	"hotLivedataLs":[]
	///	},
	///"msg":"",
	///"nowTime":1573802521
	///}
    /// </summary>
    public class HotMatchRecommend
    {
        public int status { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null when the reply omits "data". The two lists below
        /// behave the same way.
        /// </summary>
        public Data data { get; set; }
        public string msg { get; set; }
        public long nowTime { get; set; }
    }

    public class Data
    {
        public int liveTotalCount { get; set; }
        /// <summary>
        /// Empty in the sample reply. An empty JSON array produces an empty list, while a missing
        /// key leaves null.
        /// </summary>
        public List<HotProfileLsItem> hotProfileLs { get; set; }
        public List<HotLivedataLsItem> hotLivedataLs { get; set; }
    }

    public class HotProfileLsItem
    {
        public string nick { get; set; }
        /// <summary>
        /// Ids are strings here, while HotLivedataLsItem declares uid and yyid as long. Each class
        /// must match the token type found in the JSON it reads.
        /// </summary>
        public string uid { get; set; }
        public string profileRoom { get; set; }
        public string yyid { get; set; }
        public string privateHost { get; set; }
        public string isOnLive { get; set; }
    }

    public class HotLivedataLsItem
    {
        public int cameraOpen { get; set; }
        public int isPlatinum { get; set; }
        public string avatar180 { get; set; }
        public long yyid { get; set; }
        public string isGaming { get; set; }
        public long channel { get; set; }
        public string profileHomeHost { get; set; }
        public int codecType { get; set; }
        public int liveCompatibleFlag { get; set; }
        public int red { get; set; }
        public int activityId { get; set; }
        public int isBluRay { get; set; }
        public int level { get; set; }
        /// <summary>
        /// This bit rate is text, while bitRate below is an int.
        /// </summary>
        public string bluRayMBitRate { get; set; }
        public string roomName { get; set; }
        public string contentIntro { get; set; }
        public int profileRoom { get; set; }
        public long shortChannel { get; set; }
        public string privateHost { get; set; }
        public int userCount { get; set; }
        public string gameHostName { get; set; }
        public long liveChannel { get; set; }
        public int recommendStatus { get; set; }
        public string recommendTagName { get; set; }
        public long gid { get; set; }
        public int isFullUser { get; set; }
        public string screenshot { get; set; }
        public int totalCount { get; set; }
        public string nick { get; set; }
        public long uid { get; set; }
        public int isSecret { get; set; }
        public int multiStreamFlag { get; set; }
        public int scoreIntro { get; set; }
        public int bitRate { get; set; }
        public int screenType { get; set; }
        /// <summary>
        /// Times use long, as ids and channels do, to hold integers wider than int.
        /// </summary>
        public long startTime { get; set; }
        public int popular { get; set; }
        public string introduction { get; set; }
        public string gameFullName { get; set; }
        public int gameId { get; set; }
        public int sex { get; set; }
        public int bussType { get; set; }
        public long liveId { get; set; }
        public int activityCount { get; set; }
        public int roomLimit { get; set; }
        public long time { get; set; }
        public long updateCacheTime { get; set; }
        public int liveSourceType { get; set; }
        public int isWatchTogetherVip { get; set; }
    }
}
