/*
 * Describes a game as published to the game hall for download. It holds the app game model, tag
 * labels, an introduction, image URLs, button text, activity names and link, a cloud-play link for
 * the large screen, author info, a brief, a head image, and push and image-screen-type settings.
 * Fields are written and read under JCE tags 0 to 14; the string fields start empty and both lists
 * start as null.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    /// <summary>
    /// 游戏下载构造
    /// </summary>
    public class GameReleaseToGameHall : JceStruct
    {
        /// <summary>
        /// 游戏信息
        /// </summary>
        public GameManageModel AppGameInfo { get; set; }

        /// <summary>
        /// 标签信息
        /// </summary>
        public List<string> TagInfo { get; set; }

        /// <summary>
        /// 游戏介绍
        /// </summary>
        public string GameIntroduce { get; set; } = "";

        /// <summary>
        /// 图片链接
        /// </summary>
        public List<string> ImageUrls { get; set; }

        public string ButtonText { get; set; } = "";

        /// <summary>
        /// 是否显示游戏中心的下载按钮
        /// </summary>
        public bool ShowGameCenterBtn { get; set; }

        public string ActivityName { get; set; } = "";

        public string ActivityFullName { get; set; } = "";

        public string ActivityUrl { get; set; } = "";

        /// <summary>
        /// 云玩应用里大屏端唤起的链接（value内容有且仅有游戏DB名：dstcq,格式如game:///fromGameId=dstcq）
        /// </summary>
        public string CloudGamePcLink { get; set; } = "";
        public string AuthInfo { get; set; } = "";
        
        public string GameBrief { get; set; } = "";

        public string HeadImage { get; set; } = "";

        /// <summary>
        /// 是否是推送
        /// </summary>
        public bool IsPush { get; set; } = false;

        /// <summary>
        /// Defaults to 1, not 0, so a fresh instance writes 1 at tag 13.
        /// </summary>
        public int ImageScreenType { get; set; } = 1;
        

        public override void ReadFrom(JceInputStream ins)
        {
            // The nested game model is read from tag 0, and both lists follow at tags 1 and 3.
            AppGameInfo = (GameManageModel)ins.Read<GameManageModel>(AppGameInfo, 0, false);
            TagInfo = (List<string>)ins.Read<List<string>>((List<string>)TagInfo, 1, false);
            GameIntroduce = ins.Read(GameIntroduce, 2, false);
            ImageUrls = (List<string>)ins.Read<List<string>>((List<string>)ImageUrls, 3, false);
            ButtonText = ins.Read(ButtonText, 4, false);
            ShowGameCenterBtn = ins.Read(ShowGameCenterBtn, 5, false);
            ActivityName = ins.Read(ActivityName, 6, false);
            ActivityFullName = ins.Read(ActivityFullName, 7, false);
            ActivityUrl = ins.Read(ActivityUrl, 8, false);
            CloudGamePcLink = ins.Read(CloudGamePcLink, 9, false);
            AuthInfo = ins.Read(AuthInfo, 10, false);
            GameBrief = ins.Read(GameBrief, 11, false);
            HeadImage = ins.Read(HeadImage, 12, false);
            // ImageScreenType is tag 13 and IsPush is tag 14, the reverse of their declaration
            // order; ReadFrom and WriteTo agree on this, and a new field must take a tag above 14.
            ImageScreenType = ins.Read(ImageScreenType, 13, false);
            IsPush = ins.Read(IsPush, 14, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AppGameInfo, 0);
            ous.Write((List<string>)TagInfo, 1);
            // All string fields are written with the extra true argument, while the lists, bools
            // and the int are written without it.
            ous.Write(GameIntroduce, 2, true);
            ous.Write((List<string>)ImageUrls, 3);
            ous.Write(ButtonText, 4, true);
            ous.Write(ShowGameCenterBtn, 5);
            ous.Write(ActivityName, 6, true);
            ous.Write(ActivityFullName, 7, true);
            ous.Write(ActivityUrl, 8, true);
            ous.Write(CloudGamePcLink, 9, true);
            ous.Write(AuthInfo, 10, true);
            ous.Write(GameBrief, 11, true);
            ous.Write(HeadImage, 12, true);
            ous.Write(ImageScreenType, 13);
            ous.Write(IsPush, 14);
        }
    }
}
