/*
 * Defines response-side Jce messages for ad rewards and ad cards: award gift and award records,
 * award batches keyed by int, and several card payloads. Seven card types share one layout: ad
 * info at tag 0, video info at tag 1 and QR code info at tag 2, with type-specific fields after
 * that. The containers nest. AdvertiseBcAndHcMsg holds a big card and a homepage card list, the
 * homepage and live-page messages hold lists of per-card entries, and AdAwardBatchInfo maps ints
 * to AdAwardInfo, which maps ints to AwardGiftInfo. Each read is optional.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    /// <summary>
    /// 奖励礼物信息
    /// </summary>
    public class AwardGiftInfo : JceStruct
    {
        public string AwardImgUrl { get; set; } = "";
        public int AwardNum { get; set; }

        /// <summary>
        /// Reads the image URL at tag 0 and the count at tag 1. WriteTo uses the same tags, so
        /// swapping either one breaks round-tripping.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.AwardImgUrl = _is.Read(this.AwardImgUrl, 0, false);
            this.AwardNum = _is.Read(this.AwardNum, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.AwardImgUrl, 0, true);
            _os.Write(this.AwardNum, 1);
        }
    }

    /// <summary>
    /// 广告奖励批量信息
    /// </summary>
    public class AdAwardBatchInfo : JceStruct
	{
		/// <summary>
		/// Id defaults to -1 rather than 0. ReadFrom keeps the current value when tag 1 is absent,
		/// so a decoded batch with no id still reports -1.
		/// </summary>
		public int Id { get; set; } = -1;
		public Dictionary<int, AdAwardInfo> AdAwardInfos { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			// The map is read at tag 0 before Id at tag 1, the reverse of the declaration order.
			// The tags, not the property order, tie this method to WriteTo.
			this.AdAwardInfos = (Dictionary<int, AdAwardInfo>)_is.Read(this.AdAwardInfos, 0, false);
			this.Id = _is.Read(this.Id, 1, false);
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// Casting to IDictionary selects the stream's dictionary overload for the
			// int-to-AdAwardInfo map.
			_os.Write((IDictionary)this.AdAwardInfos, 0);
			_os.Write(this.Id, 1);
		}
	}

	/// <summary>
	/// 广告奖励信息
	/// </summary>
	public class AdAwardInfo : JceStruct
	{
		public int Round { get; set; }
		public int RoundMax { get; set; } 
		public string AwardDesc { get; set; } = "";
		public Dictionary<int, AwardGiftInfo> AwardGiftMap { get; set; }
		public string AwardMark { get; set; } = "";
		public string sTraceId { get; set; } = "";
		/// <summary>
		/// This has the same -1 default as AdAwardBatchInfo.Id, so an award decoded without tag 5
		/// reports Id -1.
		/// </summary>
		public int Id { get; set; } = -1;
		/// <summary>
		/// TaskId is declared here but carries the last tag, 8, after mpAwardParam at 6 and
		/// iBusiness at 7, in both ReadFrom and WriteTo.
		/// </summary>
		public string TaskId { get; set; } = "";
		public Dictionary<string, string> mpAwardParam { get; set; } //福利扩展字段
		public int iBusiness { get; set; }

		public override void ReadFrom(JceInputStream _is)
		{
			this.Round = _is.Read(this.Round, 0, false);
			this.RoundMax = _is.Read(this.RoundMax, 1, false);
			this.AwardDesc = _is.Read(this.AwardDesc, 2, false);
			this.AwardGiftMap = (Dictionary<int, AwardGiftInfo>)_is.Read(this.AwardGiftMap, 3, false);
			this.sTraceId = _is.Read(this.sTraceId, 4, false);
			this.Id = _is.Read(this.Id, 5, false);
			this.mpAwardParam = (Dictionary<string, string>)_is.Read(this.mpAwardParam, 6, false);
			this.iBusiness = _is.Read(this.iBusiness, 7, false);
			this.TaskId = _is.Read(this.TaskId, 8, false);
		}
		public override void WriteTo(JceOutputStream _os)
		{
			// Ints are written with no flag, strings with the extra true argument, and the two
			// maps through IDictionary. The tags run 0 to 8 in call order.
			_os.Write(this.Round, 0);
			_os.Write(this.RoundMax, 1);
			_os.Write(this.AwardDesc, 2, true);
			_os.Write((IDictionary)this.AwardGiftMap, 3);
			_os.Write(this.sTraceId, 4, true);
			_os.Write(this.Id, 5);
			_os.Write((IDictionary)this.mpAwardParam, 6);
			_os.Write(this.iBusiness, 7);
			_os.Write(this.TaskId, 8, true);
		}
	}

    /// <summary>
    /// 大卡和首页卡片广告
    /// </summary>
    public class AdvertiseBcAndHcMsg : JceStruct
    {
        public AdvertiseBigCardMsg tBigCardMsg { get; set; }
        public AdvertiseHomepageCardMsg tHomepageCardMsg { get; set; }
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            // Each nested struct is read by passing the current instance as the prototype and
            // casting the result back to its concrete type.
            this.tBigCardMsg = (AdvertiseBigCardMsg)ins.Read(this.tBigCardMsg, 0, false);
            this.tHomepageCardMsg = (AdvertiseHomepageCardMsg)ins.Read(this.tHomepageCardMsg, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            // Each nested message is cast to JceStruct so the struct overload writes it at its own
            // tag. iReqId follows at tag 2.
            ous.Write((JceStruct)this.tBigCardMsg, 0);
            ous.Write((JceStruct)this.tHomepageCardMsg, 1);
            ous.Write(this.iReqId, 2);
        }

    }

    /// <summary>
    /// One homepage card entry: ad info, video info and QR code info at tags 0, 1 and 2.
    /// LivepageCardMsg and RewardMsg use the same layout.
    /// </summary>
    public class HomepageCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
        }
    }

    /// <summary>
    /// 首页小卡片广告
    /// </summary>
    public class AdvertiseHomepageCardMsg : JceStruct
    {
        public List<HomepageCardMsg> HomepageCardMsgVec { get; set; }
        public string TraceId { get; set; } = "";
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.HomepageCardMsgVec = (List<HomepageCardMsg>)ins.Read(this.HomepageCardMsgVec, 0, false);
            this.TraceId = ins.Read(this.TraceId, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            // The list is passed as object rather than through a typed overload, unlike the
            // dictionaries and nested structs in this file. ReadFrom casts the read result back to
            // List<HomepageCardMsg>.
            ous.Write((object)this.HomepageCardMsgVec, 0);
            ous.Write(this.TraceId, 1, true);
            ous.Write(this.iReqId, 2);
        }
    }

    public class AdvertiseBigCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        /// <summary>
        /// SoundInfo is a public field, not a property, and its type comes from the Config
        /// namespace. It sits at tag 3, between the QR code info and TraceId.
        /// </summary>
        public Config.AdvertiseSoundInfo SoundInfo;
        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
            this.SoundInfo = (Config.AdvertiseSoundInfo)ins.Read(this.SoundInfo, 3, false);
            this.TraceId = ins.Read(this.TraceId, 4, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
            ous.Write((JceStruct)this.SoundInfo, 3);
            ous.Write(this.TraceId, 4, true);
        }

    }

    public class AdvertiseCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        /// <summary>
        /// Extra maps strings to arbitrary objects at tag 3. It is written through the IDictionary
        /// overload and read back by casting to Dictionary&lt;string, object&gt;.
        /// </summary>
        public Dictionary<string, object> Extra { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
            this.Extra = (Dictionary<string, object>)ins.Read(this.Extra, 3, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
            ous.Write((IDictionary)this.Extra, 3);
        }
    }

    public class LivepageCardMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
        }
    }

    /// <summary>
    /// 直播页卡片广告
    /// </summary>
    public class AdvertiseLivepageCardMsg : JceStruct
	{
		public List<LivepageCardMsg> LivepageCardMsgVec { get; set; }
		public string TraceId { get; set; } = "";
		public int iReqId { get; set; }

		public override void ReadFrom(JceInputStream ins)
		{
			this.LivepageCardMsgVec = (List<LivepageCardMsg>)ins.Read(this.LivepageCardMsgVec, 0, false);
			this.TraceId = ins.Read(this.TraceId, 1, false);
			this.iReqId = ins.Read(this.iReqId, 2, false);
		}
		public override void WriteTo(JceOutputStream ous)
		{
			// This is encoded like AdvertiseHomepageCardMsg: the card list is passed as object at
			// tag 0, followed by TraceId and iReqId.
			ous.Write((object)this.LivepageCardMsgVec, 0);
			ous.Write(this.TraceId, 1, true);
			ous.Write(this.iReqId, 2);
		}
	}

    /// <summary>
    /// The field layout and tags match AdvertiseBigCardMsg exactly: three info structs at tags 0 to
    /// 2, SoundInfo as a field at tag 3, and TraceId at tag 4.
    /// </summary>
    public class AdvertiseNotifyPopupMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
        public Config.AdvertiseSoundInfo SoundInfo;
        public string TraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
            this.SoundInfo = (Config.AdvertiseSoundInfo)ins.Read(this.SoundInfo, 3, false);
            this.TraceId = ins.Read(this.TraceId, 4, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
            ous.Write((JceStruct)this.SoundInfo, 3);
            ous.Write(this.TraceId, 4, true);
        }
    }

    /// <summary>
    /// 广告预加载数据
    /// </summary>
    public class AdvertiseRewardPreloadMsgV2 :JceStruct
    {
        /// <summary>
        /// Wraps one AdvertiseRewardMsg under a cache key, without the LiveAdPreloadPushInfo that
        /// AdvertiseRewardPreloadMsg carries.
        /// </summary>
        public AdvertiseRewardMsg AdvMsg { get; set; }
        public string CacheKey { get; set; } = "";
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvMsg = (AdvertiseRewardMsg)ins.Read(this.AdvMsg, 0, false);
            this.CacheKey = ins.Read(this.CacheKey, 1, false);
            this.iReqId = ins.Read(this.iReqId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvMsg, 0);
            ous.Write(this.CacheKey, 1, true);
            ous.Write(this.iReqId, 2);
        }
    }

    /// <summary>
    /// 广告预加载数据
    /// </summary>
    public class AdvertiseRewardPreloadMsg : JceStruct
    {
        public AdvertiseRewardMsg rewardMsg { get; set; }
        /// <summary>
        /// The preload settings from AD.LiveAdPreloadPushInfo are nested at tag 1, between the
        /// reward message and the trace id, so one Jce struct is encoded inside another.
        /// </summary>
        public AD.LiveAdPreloadPushInfo preloadInfo { get; set; }
        public string sTraceId { get; set; } = "";
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.rewardMsg = (AdvertiseRewardMsg)ins.Read(this.rewardMsg, 0, false);
            this.preloadInfo = (AD.LiveAdPreloadPushInfo)ins.Read(this.preloadInfo, 1, false);
            this.sTraceId = ins.Read(this.sTraceId, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.rewardMsg, 0);
            ous.Write((JceStruct)this.preloadInfo, 1);
            ous.Write(this.sTraceId, 2, true);
            ous.Write(this.iReqId, 3);
        }
    }

    /// <summary>
    /// 宝箱视频广告
    /// </summary>
    public class AdvertiseTrBoxVideoMsg : JceStruct
	{
		public AdvertiseInfo AdvInfo { get; set; }
		public AdvertiseVideoInfo AdvVideoInfo { get; set; }
		public AdvertiseQrCodeInfo QrCodeInfo { get; set; }
		/// <summary>
		/// The box icon URL and box type are strings at tags 3 and 4. Unlike the big card and the
		/// popup, this message places SoundInfo after them, at tag 5 instead of tag 3.
		/// </summary>
		public string BoxIconUrl { get; set; } = "";
		public string BoxType { get; set; } = "";
		public Config.AdvertiseSoundInfo SoundInfo;

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
			this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
			this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
			this.BoxIconUrl = ins.Read(this.BoxIconUrl, 3, false);
			this.BoxType = ins.Read(this.BoxType, 4, false);
			this.SoundInfo = (Config.AdvertiseSoundInfo)ins.Read(this.SoundInfo, 5, false);
		}
		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write((JceStruct)this.AdvInfo, 0);
			ous.Write((JceStruct)this.AdvVideoInfo, 1);
			ous.Write((JceStruct)this.QrCodeInfo, 2);
			ous.Write(this.BoxIconUrl, 3, true);
			ous.Write(this.BoxType, 4, true);
			ous.Write((JceStruct)this.SoundInfo, 5);
		}
	}

	//素材信息
	public class RewardMsg : JceStruct
    {
        /// <summary>
        /// Carries only the three shared material structs at tags 0 to 2, with no trace id or
        /// request id.
        /// </summary>
        public AdvertiseInfo AdvInfo { get; set; }
        public AdvertiseVideoInfo AdvVideoInfo { get; set; }
        public AdvertiseQrCodeInfo QrCodeInfo { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.AdvInfo = (AdvertiseInfo)ins.Read(this.AdvInfo, 0, false);
            this.AdvVideoInfo = (AdvertiseVideoInfo)ins.Read(this.AdvVideoInfo, 1, false);
            this.QrCodeInfo = (AdvertiseQrCodeInfo)ins.Read(this.QrCodeInfo, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((JceStruct)this.AdvInfo, 0);
            ous.Write((JceStruct)this.AdvVideoInfo, 1);
            ous.Write((JceStruct)this.QrCodeInfo, 2);
        }
    }
}
