/*
 * Holds what is published for a game in the game hall: the game model, tags, introduction, images,
 * button text, activity links, cloud-game launch data, a brief, a header image and display flags.
 * Each field has its own tag from 0 to 14, and both methods go through the tags in ascending
 * order.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace ShareGameCenterMsg
{
    public class GameReleaseToGameHall : JceStruct
    {
        public GameManageModel AppGameInfo { get; set; }
        /// <summary>
        /// Declared before TagInfo but carried at tag 2, after TagInfo at tag 1. Keep the tag
        /// numbers, not the declaration order, in step between the two methods.
        /// </summary>
        public string GameIntroduce { get; set; } = "";
        /// <summary>
        /// TagInfo and ImageUrls start null, while the string fields start empty.
        /// </summary>
        public List<string> TagInfo { get; set; }
        public List<string> ImageUrls { get; set; }
        public string ButtonText { get; set; } = "";
        public bool ShowGameCenterBtn { get; set; }
        public string ActivityName { get; set; } = "";
        public string ActivityFullName { get; set; } = "";
        public string ActivityUrl { get; set; } = "";//活动url
        public string CloudGamePcLink { get; set; } = "";//云游戏PC启动器链接
        /// <summary>
        /// Carried as a plain string at tag 10 like the other fields; this class applies no
        /// encoding to it.
        /// </summary>
        public string AuthInfo { get; set; } = "";//云游戏用户授权信息
        public string GameBrief { get; set; } = "";//游戏简介，新运营位建议填写
        public string HeadImage { get; set; } = "";//游戏图片,新运营位建议填写
        /// <summary>
        /// A stream without tag 13 leaves the default of 1 in place, since the current value is the
        /// read fallback.
        /// </summary>
        public int ImageScreenType { get; set; } = 1;//游戏图片类型，1为横屏，2为竖屏，默认为1
        public bool IsPush { get; set; }//是否推到发现页

        public override void ReadFrom(JceInputStream ins)
        {
            AppGameInfo = (GameManageModel)ins.Read<GameManageModel>(AppGameInfo, 0, false);
            TagInfo = (List<string>)ins.Read<List<string>>(TagInfo, 1, false);
            GameIntroduce = ins.Read(GameIntroduce, 2, false);
            ImageUrls = (List<string>)ins.Read<List<string>>(ImageUrls, 3, false);
            ButtonText = ins.Read(ButtonText, 4, false);
            ShowGameCenterBtn = ins.Read(ShowGameCenterBtn, 5, false);
            ActivityName = ins.Read(ActivityName, 6, false);
            ActivityFullName = ins.Read(ActivityFullName, 7, false);
            ActivityUrl = ins.Read(ActivityUrl, 8, false);
            CloudGamePcLink = ins.Read(CloudGamePcLink, 9, false);
            AuthInfo = ins.Read(AuthInfo, 10, false);
            GameBrief = ins.Read(GameBrief, 11, false);
            HeadImage = ins.Read(HeadImage, 12, false);
            ImageScreenType = ins.Read(ImageScreenType, 13, false);
            IsPush = ins.Read(IsPush, 14, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)AppGameInfo, 0);
            ous.Write(TagInfo, 1);
            ous.Write(GameIntroduce, 2, true);
            ous.Write(ImageUrls, 3);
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
