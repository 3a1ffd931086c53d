using System.Collections.Generic;

namespace Zenterix.HomePage.Model
{
    /// <summary>
    /// Every field is a string, including uid and isOnLive. A live state must be compared as text,
    /// such as "1", not as a number.
    /// </summary>
    public class HotProfileLsItem
    {
        /// <summary>
        /// 昵称
        /// </summary>
        public string nick { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 个人房
        /// </summary>
        public string profileRoom { get; set; }
        /// <summary>
        /// yy长ID
        /// </summary>
        public string yyid { get; set; }
        /// <summary>
        /// 个人主播域名
        /// </summary>
        public string privateHost { get; set; }
        /// <summary>
        /// 直播状态：0-未开播，1-直播中
        /// </summary>
        public string isOnLive { get; set; }
    }

    
    /// <summary>
    /// One room entry from the trending list. Property names mirror the response keys, so renaming
    /// one changes which key a JSON serializer maps to it.
    /// </summary>
    public class HotLivedataLsItem
    {
        /// <summary>
        /// 摄像头是否打开，0：未打开，1：打开
        /// </summary>
        public int cameraOpen { get; set; }
        public int isPlatinum { get; set; }
        public string avatar180 { get; set; }
        /// <summary>
        /// YY短ID
        /// </summary>
        public long yyid { get; set; }
        /// <summary>
        /// Unlike the other flags, isGaming is a string.
        /// </summary>
        public string isGaming { get; set; }
        /// <summary>
        /// 长ID
        /// </summary>
        public long channel { get; set; }
        /// <summary>
        /// 主播个人主页域名
        /// </summary>
        public string profileHomeHost { get; set; }
        public int codecType { get; set; }
        public int liveCompatibleFlag { get; set; }
        /// <summary>
        /// 房间是否被广告包围，依次为：是否被首推大卡包围，是否被大卡包围
        /// </summary>
        public int red { get; set; }
        public int activityId { get; set; }
        public int isBluRay { get; set; }
        public int level { get; set; }
        /// <summary>
        /// Kept as text, unlike the integer bitRate.
        /// </summary>
        public string bluRayMBitRate { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string roomName { get; set; }
        /// <summary>
        /// 公告
        /// </summary>
        public string contentIntro { get; set; }
        /// <summary>
        /// 是否个人房间：1:YY个人房间，2,3,4,5,6,7:营销模板房间
        /// </summary>
        public int profileRoom { get; set; }

        /// <summary>
        /// channel, shortChannel, liveChannel and yyid are separate long ids. Do not merge them.
        /// </summary>
        public long shortChannel { get; set; }
        /// <summary>
        /// 包含vip跟gui的个人主页域名
        /// </summary>
        public string privateHost { get; set; }
        /// <summary>
        /// 直播间在线统计数字
        /// </summary>
        public int userCount { get; set; }
        public string gameHostName { get; set; }
        public long liveChannel { get; set; }
        /// <summary>
        /// 推荐位状态：0:非加权首推位，1:加权首推位，2:推荐非首推位，3:仍可能为首推位，4:视频首页推荐
        /// </summary>
        public int recommendStatus { get; set; }
        
        /// <summary>
        /// 推荐位标签名称
        /// </summary>
        public string recommendTagName { get; set; }

        /// <summary>
        /// 游戏gid，@see nimodel.Constants 枚举Gid： 1-王者荣耀，2-qq飞车，3-英雄联盟，4-QQ华夏，5-问道手游，11-主机游戏， 置空人气榜使用oss数据填充，51-长安dnf， 555-陆think
        /// </summary>
        public long gid { get; set; }
        /// <summary>
        /// 顶麦1，不在顶麦0
        /// </summary>
        public int isFullUser { get; set; }
        /// <summary>
        /// 截图
        /// </summary>
        public string screenshot { get; set; }

        /// <summary>
        /// A separate count from userCount and popular.
        /// </summary>
        public int totalCount { get; set; }
        /// <summary>
        /// 昵称
        /// </summary>
        public string nick { get; set; }
        /// <summary>
        /// uid
        /// </summary>
        public long uid { get; set; }
        /// <summary>
        /// 直播间加密状态：1:加密，0:不加密
        /// </summary>
        public int isSecret { get; set; }
        public int multiStreamFlag { get; set; }
        /// <summary>
        /// 废弃
        /// </summary>
        public int scoreIntro { get; set; }
        /// <summary>
        /// 直播间视频码率
        /// </summary>
        public int bitRate { get; set; }
        /// <summary>
        /// 直播间视频是横屏1或者竖屏2
        /// </summary>
        public int screenType { get; set; }
        public long startTime { get; set; }
        /// <summary>
        /// 人气值
        /// </summary>
        public int popular { get; set; }
        /// <summary>
        /// 公告
        /// </summary>
        public string introduction { get; set; }
        public string gameFullName { get; set; }
        public int gameId { get; set; }
        /// <summary>
        /// 男女属性，废弃
        /// </summary>
        public int sex { get; set; }
        /// <summary>
        /// 废弃
        /// </summary>
        public int bussType { get; set; }
        /// <summary>
        /// 直播间ID
        /// </summary>
        public long liveId { get; set; }
        /// <summary>
        /// 废弃
        /// </summary>
        public int activityCount { get; set; }
        /// <summary>
        /// 直播间状态
        /// </summary>
        public int roomLimit { get; set; }

        public long time { get; set; }
        public long updateCacheTime { get; set; }
        public int liveSourceType { get; set; }
        
        public int isWatchTogetherVip { get; set; }
    }

    /// <summary>
    /// Both lists have no initializer and stay null when the payload omits them.
    /// </summary>
    public class Data
    {
        public int liveTotalCount { get; set; }
        public List<HotProfileLsItem> hotProfileLs { get; set; }
        public List<HotLivedataLsItem> hotLivedataLs { get; set; }
    }

    /// <summary>
    /// uri2807 返回的数据
    /// </summary>
    public class HotMatchRecommend
    {
        /// <summary>
        /// Callers should check status before reading data, which can be null.
        /// </summary>
        public int status { get; set; }

        public Data data { get; set; }

        public string msg { get; set; }

        /// <summary>
        /// A long, like the other time fields here.
        /// </summary>
        public long nowTime { get; set; }
    }
}
