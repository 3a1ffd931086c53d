/*
 * Declares the JCE structs that carry an ad video push: video metadata, award gifts, round
 * information, and a wrapper message that pairs the video on tag 0 with the award data on tag 1.
 * Each struct reads and writes its fields by tag number, with every read marked as not required.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// Sixteen fields on tags 0 through 15, read and written in the same order. iMode defaults to
    /// 1, and the string fields default to empty.
    /// </summary>
    public class AdVideoInfo : JceStruct
    {
        public long lUid { get; set; }
        public int iMode { get; set; } = 1;
        public string sTaskId { get; set; } = "";
        public string Id { get; set; } = "";
        public string ImageUrl { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public string Title { get; set; } = "";
        public string LandingUrl { get; set; } = "";
        public string Se { get; set; } = "";
        public int InteractionType { get; set; }
        public string VideoUrl { get; set; } = "";
        public string Brand { get; set; } = "";
        public int VideoDuration { get; set; }
        public int iCode { get; set; }
        public int iLucky { get; set; }
        /// <summary>
        /// No initializer, so the map is null until ReadFrom fills tag 15.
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
            // The map goes through a cast because Read is given the current map value and its
            // result is cast back to the dictionary type.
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

    /// <summary>
    /// A single gift, made of an image URL on tag 0 and a count on tag 1.
    /// </summary>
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

    /// <summary>
    /// Round counters, a description and a map of gifts keyed by int.
    /// </summary>
    public class AdAwardInfo : JceStruct
    {
        public int Round { get; set; }
        public int RoundMax { get; set; }
        public string AwardDesc { get; set; } = "";
        public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }
        /// <summary>
        /// AwardMark appears in neither ReadFrom nor WriteTo, so it never passes through the stream
        /// and only holds what local code assigns to it.
        /// </summary>
        public string AwardMark { get; set; } = "";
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
    /// Both members are public fields with no initializer, so each stays null until ReadFrom fills
    /// it or a caller assigns it.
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
