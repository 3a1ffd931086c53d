/*
 * Describes one game for the game center: its type, ids, display data, download and landing links,
 * posting state and several source fields. Strings and scalars are written under tags 0 to 15 and
 * read back in the same ascending order.
 */
using Wup.Jce;
using System;
using BelvaTra.Tools;

namespace ShareGameCenterMsg
{
    public class GameManageModel : JceStruct
    {
        /// <summary>
        /// PackageNameHelper returns PackageName unchanged only for type 1 with a non-blank package
        /// name. Every other case gets a generated name hashed from GameName, or from GameId for
        /// type 5.
        /// </summary>
        public int GameType { get; set; } = 1; // 0,网游；1,端游；2,外站；3,手游；
        public String GameId { get; set; } //当GameType为1端游的时候，packagename 为空，以gameid填入数据库。联系渠道确认;
        public String PackageName { get; set; } //可选，用来标明是那款游戏
        public String GameName { get; set; } //必填，显示游戏名
        public String GameIcon { get; set; } //可选，游戏图标的url
        public String ApkInfo { get; set; } //可选，安卓apk下载对应东西
        public String LandingUrl { get; set; } //可选，业务可自由发挥
        /// <summary>
        /// Reading a stream without tag 7 keeps the default of 1.
        /// </summary>
        public int PostStatus { get; set; } = 1; //可选，1 可以发 0，不能发，即为删除数据
        public bool IsReserved { get; set; }
        public string GameEventTag { get; set; }
        /// <summary>
        /// These four source strings start empty, while GameId through LandingUrl and GameEventTag
        /// start null.
        /// </summary>
        public string Channel { get; set; } = "";
        public string CurFromId { get; set; } = "";
        public string ExtFromId { get; set; } = "";
        public string AnchorUid { get; set; } = "";
        public bool IsQrCode { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            GameType = ins.Read(GameType, 0, false);
            GameId = ins.Read(GameId, 1, false);
            PackageName = ins.Read(PackageName, 2, false);
            GameName = ins.Read(GameName, 3, false);
            GameIcon = ins.Read(GameIcon, 4, false);
            ApkInfo = ins.Read(ApkInfo, 5, false);
            LandingUrl = ins.Read(LandingUrl, 6, false);
            PostStatus = ins.Read(PostStatus, 7, false);
            IsReserved = ins.Read(IsReserved, 8, false);
            GameEventTag = ins.Read(GameEventTag, 9, false);
            // Tag 10 is skipped here and in WriteTo; giving it to a new field needs both sides to
            // agree on it.
            Channel = ins.Read(Channel, 11, false);
            CurFromId = ins.Read(CurFromId, 12, false);
            ExtFromId = ins.Read(ExtFromId, 13, false);
            AnchorUid = ins.Read(AnchorUid, 14, false);
            IsQrCode = ins.Read(IsQrCode, 15, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameType, 0);
            ous.Write(GameId, 1, true);
            ous.Write(PackageName, 2, true);
            ous.Write(GameName, 3, true);
            ous.Write(GameIcon, 4, true);
            ous.Write(ApkInfo, 5, true);
            ous.Write(LandingUrl, 6, true);
            ous.Write(PostStatus, 7);
            ous.Write(IsReserved, 8);
            ous.Write(GameEventTag, 9, true);
            ous.Write(Channel, 11, true);
            ous.Write(CurFromId, 12, true);
            ous.Write(ExtFromId, 13, true);
            ous.Write(AnchorUid, 14, true);
            ous.Write(IsQrCode, 15);
            
        }
    }
}
