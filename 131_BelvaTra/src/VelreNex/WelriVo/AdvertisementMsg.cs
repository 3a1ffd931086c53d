/*
 * Jce structs describe one advertisement payload and the prize rounds attached to it.
 * GetAdvertisementMsg nests an AdVideoInfo under tag 0 and an AdAwardInfo under tag 1. The video
 * info carries the creative's mode, image, icon, video and landing URLs, plus codes and a string
 * map of extra arguments. The award info carries round counters, a description and an int-keyed
 * map of AwardGiftInfo, each an image URL with a count. In each type, ReadFrom and WriteTo visit
 * the same tags, so a new field needs one tag used identically in both.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// This is not the same enum as TeldaTix.ShowType. Here Offline is 2 and Reward is 3, while
    /// there they are 7 and 6. Do not cast between the two.
    /// </summary>
    public enum ShowType
    {
        Unknow = 0, //未知

        TreasuerBox = 1, //宝箱

        Offline = 2, //离开直播间

        Reward = 3 //中奖
    }
    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; } = 0;

        /// <summary>
        /// iMode starts at 1, so an instance never read, or read from a stream lacking tag 1, holds
        /// the image value from the scheme noted beside it.
        /// </summary>
        public int iMode { get; set; } = 1; //0x1:image 0x2:video 0x3:image with video

        public string sTaskId { get; set; } = "";

        public string Id { get; set; } = "";

        public string ImageUrl { get; set; } = ""; //不为""，则展示image

        public string IconUrl { get; set; } = "";

        public string Title { get; set; } = "";

        public string LandingUrl { get; set; } = "";

        public string Se { get; set; } = "";

        public int InteractionType { get; set; }

        public string VideoUrl { get; set; } = ""; //不为""，则展示video

        public string Brand { get; set; } = "";

        public int VideoDuration { get; set; } = 0;

        public int iCode { get; set; } = 0;

        public int iLucky { get; set; } = 0;

        /// <summary>
        /// mExArgs has no initializer and stays null until ReadFrom finds tag 15 or a caller
        /// assigns it.
        /// </summary>
        public Dictionary<string, string> mExArgs { get; set; }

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
            mExArgs = (Dictionary<string, string>)_is.Read(mExArgs, 15, false);
        }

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

    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";

        public int AwardNum { get; set; }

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
    }

    public class AdAwardInfo : JceStruct
    {
        /// <summary>
        /// Round and RoundMax are plain ints with no bounds kept here; nothing in this type ties
        /// Round to RoundMax.
        /// </summary>
        public int Round { get; set; }

        public int RoundMax { get; set; }

        public string AwardDesc { get; set; } = "";

        /// <summary>
        /// Gift map keys are ints and values are AwardGiftInfo structs, and the whole map travels
        /// under tag 3.
        /// </summary>
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }

        public string AwardMark { get; set; } = "";//预留扩展字段，备用

        public override void ReadFrom(JceInputStream _is)
        {
            Round = _is.Read(Round, 0, false);
            RoundMax = _is.Read(RoundMax, 1, false);
            AwardDesc = _is.Read(AwardDesc, 2, false);
            AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read(AwardGiftMap, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Round, 0);
            _os.Write(RoundMax, 1);
            _os.Write(AwardDesc, 2, false);
            _os.Write(AwardGiftMap, 3);
        }
    }


    /// <summary>
    /// Both nested structs are fields without initializers, so they are null on a new instance
    /// until ReadFrom or a caller sets them.
    /// </summary>
    public class GetAdvertisementMsg : JceStruct
    {
        public AdVideoInfo VideoInfo;

        public AdAwardInfo AwardInfo;

        public override void ReadFrom(JceInputStream _is)
        {
            VideoInfo = (AdVideoInfo)_is.Read(VideoInfo, 0, false);
            AwardInfo = (AdAwardInfo)_is.Read(AwardInfo, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(VideoInfo, 0);
            _os.Write(AwardInfo, 1);
        }
    }
}
