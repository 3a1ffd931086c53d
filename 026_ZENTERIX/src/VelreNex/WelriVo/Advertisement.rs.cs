/*
 * Defines the Jce messages for a pushed video advertisement. GetAdvertisementMsg wraps an
 * AdVideoInfo and an AdAwardInfo. AdVideoInfo carries the ad content: media URLs, text, mode,
 * duration and extra arguments. AdAwardInfo carries reward rounds and an int-keyed map of
 * AwardGiftInfo gifts. Each class reads and writes one tag per field, and nested structures go
 * through their own ReadFrom, so a message is decoded from the outer wrapper inward.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    //视屏广告内容
    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; } = 0;                          //本人yyuid
        /// <summary>
        /// Defaults to 1, so a message without tag 1 leaves the mode at 1.
        /// </summary>
        public int iMode { get; set; } = 1;                         //此次模式 1为vod视频 2为web视频 3为web图片
        /// <summary>
        /// Declared after iMode but serialized at tag 9, so declaration order does not give the tag
        /// order here.
        /// </summary>
        public int InteractionType { get; set; }

        public string sTaskId { get; set; } = "";       //任务id
        public string Id { get; set; } = "";            //素材id
        public string ImageUrl { get; set; } = "";      //广告图片url
        public string IconUrl { get; set; } = "";       //广告图标url
        public string Title { get; set; } = "";         //广告标题
        public string LandingUrl { get; set; } = "";    //
        public string Se { get; set; } = "";            //透传参数为string

        public string VideoUrl { get; set; } = "";      //广告视频地址

        public string Brand { get; set; } = "";         //广告品牌

        public int VideoDuration { get; set; }          //视频时长

        public int iCode { get; set; } = 0;             //广告码

        public int iLucky { get; set; }                 //海啸交互类型广告详情抽取key

        /// <summary>
        /// Stays null unless tag 15 is present or a caller assigns a map.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> mExArgs { get; set; }    //扩展参数

        /// <summary>
        /// Tags run 0 to 15 in the order shown. WriteTo must use the same tag for each field, or
        /// the peer reads values into the wrong fields.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            iMode = _is.Read(iMode, 1, false);
            sTaskId = _is.Read(sTaskId, 2, false);
            Id = _is.Read(Id, 3, false);
            ImageUrl = _is.Read(ImageUrl, 4, false);
            IconUrl = _is.Read(IconUrl, 5, false);
            Title = _is.Read(Title, 6, false);
            LandingUrl = _is.Read(LandingUrl, 7, false);
            Se = _is.Read(Se, 8, false);
            InteractionType = _is.Read(InteractionType, 9, false);
            VideoUrl = _is.Read(VideoUrl, 10, false);
            Brand = _is.Read(Brand, 11, false);
            VideoDuration = _is.Read(VideoDuration, 12, false);
            iCode = _is.Read(iCode, 13, false);
            iLucky = _is.Read(iLucky, 14, false);
            mExArgs = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(mExArgs, 15, false);

        }

        /// <summary>
        /// Writes with the same tags as ReadFrom. The numeric fields use the overload without an
        /// optional flag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(iMode, 1);
            _os.Write(sTaskId, 2, false);
            _os.Write(Id, 3, false);
            _os.Write(ImageUrl, 4, false);
            _os.Write(IconUrl, 5, false);
            _os.Write(Title, 6, false);
            _os.Write(LandingUrl, 7, false);
            _os.Write(Se, 8, false);
            _os.Write(InteractionType, 9);
            _os.Write(VideoUrl, 10, false);
            _os.Write(Brand, 11, false);
            _os.Write(VideoDuration, 12);
            _os.Write(iCode, 13);
            _os.Write(iLucky, 14);
            _os.Write(mExArgs, 15);
        }
    }

    #region 跳转广告类型
    /// <summary>
    /// One gift entry, with an image URL at tag 0 and a count at tag 1. It is the value type of
    /// AdAwardInfo.AwardGiftMap.
    /// </summary>
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";   //礼物图片
        public int AwardNum { get; set; }               //礼物数量

        public override void ReadFrom(JceInputStream _is)
        {
            AwardImgUrl = _is.Read(AwardImgUrl, 0, false);
            AwardNum = _is.Read(AwardNum, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(AwardImgUrl, 0, false);
            _os.Write(AwardNum, 1);
        }
    };

    /// <summary>
    /// 广告任务规则信息
    /// </summary>
    public class AdAwardInfo : JceStruct
    {
        public int Round { get; set; }              //当前第几轮
        public int RoundMax { get; set; }           //最大轮数
        public string AwardDesc { get; set; } = ""; //任务描述
        public string AwardMark { get; set; } = ""; //打标字段

        /// <summary>
        /// Null by default. ReadFrom replaces it only when tag 3 carries a map.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; } = null;   //礼物列表

        public override void ReadFrom(JceInputStream _is)
        {
            Round = _is.Read(Round, 0, false);
            RoundMax = _is.Read(RoundMax, 1, false);
            AwardDesc = _is.Read(AwardDesc, 2, false);
            AwardGiftMap = (System.Collections.Generic.Dictionary<int, AwardGiftInfo>)_is.Read<System.Collections.Generic.Dictionary<int, AwardGiftInfo>>(AwardGiftMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Round, 0);
            _os.Write(RoundMax, 1);
            _os.Write(AwardDesc, 2, false);
            _os.Write(AwardGiftMap, 3);
        }
    };

    //推送广告内容
    public class GetAdvertisementMsg : JceStruct
    {
        /// <summary>
        /// Both parts start as null and stay null when their tag is absent, so code reading this
        /// message must handle a missing VideoInfo or AwardInfo.
        /// </summary>
        public AdVideoInfo VideoInfo = null;   //广告视频信息
        public AdAwardInfo AwardInfo = null;   //广告任务信息  转部分模式类型(EAWardTypeLinkMode)广告需存在，与VideoInfo强关联

        public override void ReadFrom(JceInputStream _is)
        {
            VideoInfo = (AdVideoInfo)_is.Read<AdVideoInfo>(VideoInfo, 0, false);
            AwardInfo = (AdAwardInfo)_is.Read<AdAwardInfo>(AwardInfo, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
        }
    };
    #endregion
};
