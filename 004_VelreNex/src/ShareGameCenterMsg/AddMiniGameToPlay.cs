/*
 * Six JCE structs, each pairing its fields with fixed tag numbers in ReadFrom and WriteTo.
 * GameRelateInfoVec wraps a list of GameRelatedInfo and AddMiniGameToPlay nests a MiniGameInfo, so
 * these decode and encode their parts through the inner types' methods. GameRelatedInfo and
 * GameRelateInfoVec read every tag as required; the others read their tags as optional and fall
 * back to current values.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ShareGameCenterMsg
{
    public class AddMiniGameToPlay : JceStruct
    {
        /// <summary>
        /// 小游戏名称
        /// </summary>
        public string GameName { get; set; }

        /// <summary>
        /// 小游戏图标
        /// </summary>
        public string GameIcon { get; set; }

        /// <summary>
        /// 小游戏包信息
        /// </summary>
        public MiniGameInfo MiniGameAdInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            GameName = ins.Read(GameName, 0, false);
            GameIcon = ins.Read(GameIcon, 1, false);
            MiniGameAdInfo = ins.Read(MiniGameAdInfo, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameName, 0, true);
            ous.Write(GameIcon, 1, true);
            ous.Write(MiniGameAdInfo, 2);
        }
    }

    public class EnterGameCenterPage : JceStruct
    {
        public int PageType { get; set; }
        /// <summary>
        /// The default true is kept when tag 2 is missing, so input that omits it yields
        /// NeedRefresh true.
        /// </summary>
        public bool NeedRefresh { get; set; } = true;
        public Dictionary<string, byte[]> Extra { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Neither method uses tag 1, so PageType at 0 is followed directly by tag 2. Keep
            // these numbers as they are, because the peer decodes by tag.
            PageType = ins.Read(PageType, 0, false);
            NeedRefresh = ins.Read(NeedRefresh, 2, false);
            Extra = ins.Read(Extra, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(PageType, 0);
            ous.Write(NeedRefresh, 2);
            ous.Write(Extra, 3);
        }
    }

    public class GameManageModel : JceStruct
    {
        /// <summary>
        /// GameType and PostStatus default to 1, which they keep when tags 0 or 7 are absent. In
        /// that case the strings from GameId to GameEventTag have no initializer and stay null,
        /// while Channel through AnchorUid start empty.
        /// </summary>
        public int GameType { get; set; } = 1;
        public string GameId { get; set; }
        public string PackageName { get; set; }
        public string GameName { get; set; }
        public string GameIcon { get; set; }
        public string ApkInfo { get; set; }
        public string LandingUrl { get; set; }
        public int PostStatus { get; set; } = 1;
        public bool IsReserved { get; set; }
        public string GameEventTag { get; set; }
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
            // Tag 10 is skipped on both sides, so Channel sits at 11; shifting these numbers would
            // misread data encoded with them.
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

    public class GameRelatedInfo : JceStruct
    {
        public long GameId { get; set; }
        public string GameName { get; set; } = "";
        public string GameIcon { get; set; } = "";
        public string GameDesc { get; set; } = "";
        public List<string> GameTags { get; set; }
        public string ApkInfo { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is read with the required flag true, so the input must hold all of tags
            // 0–5. The initializers matter only when a new instance is written without being read.
            GameId = _is.Read(GameId, 0, true);
            GameName = _is.Read(GameName, 1, true);
            GameIcon = _is.Read(GameIcon, 2, true);
            GameDesc = _is.Read(GameDesc, 3, true);
            GameTags = _is.Read(GameTags, 4, true);
            ApkInfo = _is.Read(ApkInfo, 5, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(GameId, 0);
            _os.Write(GameName, 1, true);
            _os.Write(GameIcon, 2, true);
            _os.Write(GameDesc, 3, true);
            _os.Write(GameTags, 4);
            _os.Write(ApkInfo, 5, true);
        }
    }

    public class GameRelateInfoVec : JceStruct
    {
        /// <summary>
        /// This public field starts as an empty list, so WriteTo on a fresh instance writes a list
        /// with no entries under tag 0.
        /// </summary>
        public List<GameRelatedInfo> VecGameRelateInfo = new List<GameRelatedInfo>();

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as required here too, and the cast turns Read's result back into
            // List<GameRelatedInfo>.
            VecGameRelateInfo = (List<GameRelatedInfo>)_is.Read(VecGameRelateInfo, 0, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VecGameRelateInfo, 0);
        }
    }

    public class EnterGameDetailPage : JceStruct
    {
        /// <summary>
        /// Url starts empty, so a missing tag 0 leaves it as an empty string rather than null.
        /// </summary>
        public string Url { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            Url = _is.Read(Url, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Url, 0, true);
        }
    }
}
