/*
 * Defines the Jce-serialized messages for ad tracking reports. AdvertiseTrackNotice is the
 * largest, with tags 0 to 25, and nests PlayInfo, AdvReportInfo, NewHsReportInfo and FunnelTrack.
 * AdvReportInfo in turn nests the click, video action, dislike and close structs, and
 * VideoActionInfo nests VideoHoverInfo. SetTrackSdkConfig wraps a whole AdvertiseTrackNotice under
 * tag 4. Every ReadFrom passes each property's current value as the fallback with a not-required
 * flag, so initializers such as -1, true or 300 survive an absent tag, and every WriteTo emits the
 * same tags in the same ascending order.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Report
{
	public partial class AdvertiseTrackNotice : JceStruct
	{
		/// <summary>
		/// Declared before TrackType but carried under tag 1. Declaration order plays no part; only
		/// the tag numbers in ReadFrom and WriteTo matter.
		/// </summary>
		public int ShowType
		{
			get;
			set;
		} = -1;


		public string LandingUrl
		{
			get;
			set;
		} = "";


		public int TrackType
		{
			get;
			set;
		}

		public int VideoTrackType
		{
			get;
			set;
		}

		public string Id
		{
			get;
			set;
		} = "";


		public PlayInfo AdPlayInfo
		{
			get;
			set;
		}

		public bool CloseNeedEnv
		{
			get;
			set;
		}

		public string PlayAmsJson
		{
			get;
			set;
		} = "";


		/// <summary>
		/// IsThirdReport, IsZenterixReport and IsHaiSeeReport default to true, so a sparse message
		/// reads them as true, not false.
		/// </summary>
		public bool IsThirdReport
		{
			get;
			set;
		} = true;


		public AdvReportInfo ReportInfo
		{
			get;
			set;
		}

		public string AnchorUid
		{
			get;
			set;
		} = "";


		public string TraceId
		{
			get;
			set;
		} = "";


		public EAdLandingType LandingType
		{
			get;
			set;
		}

		public NewHsReportInfo NewAdHsReportInfo
		{
			get;
			set;
		}

		public int TemplateId
		{
			get;
			set;
		}

		public long ElementId
		{
			get;
			set;
		}

		public bool IsZenterixReport
		{
			get;
			set;
		} = true;


		public FunnelTrack FunnelTrackInfo
		{
			get;
			set;
		} = new FunnelTrack();


		public int slotCnt
		{
			get;
			set;
		}

		public string slotCode
		{
			get;
			set;
		} = "";


		public string adenvReqUniqId
		{
			get;
			set;
		} = "";


		/// <summary>
		/// Unlike the string-to-string extra maps in the other types, the values here are raw byte
		/// arrays. The empty map from the initializer is the fallback, and ReadFrom replaces it
		/// with whatever the read for tag 21 returns.
		/// </summary>
		public Dictionary<string, byte[]> extra
		{
			get;
			set;
		} = new Dictionary<string, byte[]>();


		public bool IsHaiSeeReport
		{
			get;
			set;
		} = true;


		public bool IsPersonalReport
		{
			get;
			set;
		}

		public int FeedbackAction
		{
			get;
			set;
		}

		public string AdvUuid
		{
			get;
			set;
		} = "";


		/// <summary>
		/// Reads tags 0 to 25 in ascending order. A new field needs a tag not yet used here, added
		/// to both this method and WriteTo. Reusing any of 0 to 25 would make old and new data
		/// decode into the wrong property.
		/// </summary>
		public override void ReadFrom(JceInputStream ins)
		{
			this.TrackType = ins.Read(this.TrackType, 0, false);
			this.ShowType = ins.Read(this.ShowType, 1, false);
			this.LandingUrl = ins.Read(this.LandingUrl, 2, false);
			this.VideoTrackType = ins.Read(this.VideoTrackType, 3, false);
			this.Id = ins.Read(this.Id, 4, false);
			this.AdPlayInfo = ins.Read<PlayInfo>(this.AdPlayInfo, 5, false);
			this.CloseNeedEnv = ins.Read(this.CloseNeedEnv, 6, false);
			this.PlayAmsJson = ins.Read(this.PlayAmsJson, 7, false);
			this.IsThirdReport = ins.Read(this.IsThirdReport, 8, false);
			this.ReportInfo = ins.Read<AdvReportInfo>(this.ReportInfo, 9, false);
			this.AnchorUid = ins.Read(this.AnchorUid, 10, false);
			this.TraceId = ins.Read(this.TraceId, 11, false);
			// LandingType is decoded as an int and cast back. Values with no EAdLandingType member
			// pass through unchecked.
			this.LandingType = (EAdLandingType)ins.Read((int)this.LandingType, 12, false);
			this.NewAdHsReportInfo = ins.Read<NewHsReportInfo>(this.NewAdHsReportInfo, 13, false);
			this.TemplateId = ins.Read(this.TemplateId, 14, false);
			this.ElementId = ins.Read(this.ElementId, 15, false);
			this.IsZenterixReport = ins.Read(this.IsZenterixReport, 16, false);
			// FunnelTrackInfo starts as a new FunnelTrack whose CardPosition is -1. That instance
			// is what the read falls back to if tag 17 is absent.
			this.FunnelTrackInfo = ins.Read<FunnelTrack>(this.FunnelTrackInfo, 17, false);
			this.slotCnt = ins.Read(this.slotCnt, 18, false);
			this.slotCode = ins.Read(this.slotCode, 19, false);
			this.adenvReqUniqId = ins.Read(this.adenvReqUniqId, 20, false);
			this.extra = ins.Read<Dictionary<string, byte[]>>(this.extra, 21, false);
			this.IsHaiSeeReport = ins.Read(this.IsHaiSeeReport, 22, false);
			this.IsPersonalReport = ins.Read(this.IsPersonalReport, 23, false);
			this.FeedbackAction = ins.Read(this.FeedbackAction, 24, false);
			this.AdvUuid = ins.Read(this.AdvUuid, 25, false);
		}

		/// <summary>
		/// Mirrors ReadFrom tag for tag. String tags get the extra true argument, while ints,
		/// longs, bools, maps and nested structs do not.
		/// </summary>
		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.TrackType, 0);
			ous.Write(this.ShowType, 1);
			ous.Write(this.LandingUrl, 2, true);
			ous.Write(this.VideoTrackType, 3);
			ous.Write(this.Id, 4, true);
			ous.Write(this.AdPlayInfo, 5);
			ous.Write(this.CloseNeedEnv, 6);
			ous.Write(this.PlayAmsJson, 7, true);
			ous.Write(this.IsThirdReport, 8);
			ous.Write(this.ReportInfo, 9);
			ous.Write(this.AnchorUid, 10, true);
			ous.Write(this.TraceId, 11, true);
			ous.Write((int)this.LandingType, 12);
			ous.Write(this.NewAdHsReportInfo, 13);
			ous.Write(this.TemplateId, 14);
			ous.Write(this.ElementId, 15);
			ous.Write(this.IsZenterixReport, 16);
			ous.Write(this.FunnelTrackInfo, 17);
			ous.Write(this.slotCnt, 18);
			ous.Write(this.slotCode, 19, true);
			ous.Write(this.adenvReqUniqId, 20, true);
			ous.Write(this.extra, 21);
			ous.Write(this.IsHaiSeeReport, 22);
			ous.Write(this.IsPersonalReport, 23);
			ous.Write(this.FeedbackAction, 24);
			ous.Write(this.AdvUuid, 25, true);
		}
	}

	/// <summary>
	/// Click coordinates as ints and the down and up times as longs. All four are read with 0 as
	/// the fallback, since none has an initializer.
	/// </summary>
	public class CommonClickInfo : JceStruct
	{
		public int ClickX
		{
			get;
			set;
		}

		public int ClickY
		{
			get;
			set;
		}

		public long DownTime
		{
			get;
			set;
		}

		public long UpTime
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.ClickX = ins.Read(this.ClickX, 0, false);
			this.ClickY = ins.Read(this.ClickY, 1, false);
			this.DownTime = ins.Read(this.DownTime, 2, false);
			this.UpTime = ins.Read(this.UpTime, 3, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.ClickX, 0);
			ous.Write(this.ClickY, 1);
			ous.Write(this.DownTime, 2);
			ous.Write(this.UpTime, 3);
		}
	}

	/// <summary>
	/// Nested under tag 5 of VideoActionInfo. IsUserTrigger is an int here, not a bool, and
	/// VideoActionInfo carries its own IsUserTrigger under tag 7.
	/// </summary>
	public class VideoHoverInfo : JceStruct
	{
		public int IsUserTrigger
		{
			get;
			set;
		}

		public int HoverShowCount
		{
			get;
			set;
		}

		public int HoverIntervalTime
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.IsUserTrigger = ins.Read(this.IsUserTrigger, 0, false);
			this.HoverShowCount = ins.Read(this.HoverShowCount, 1, false);
			this.HoverIntervalTime = ins.Read(this.HoverIntervalTime, 2, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.IsUserTrigger, 0);
			ous.Write(this.HoverShowCount, 1);
			ous.Write(this.HoverIntervalTime, 2);
		}
	}

	public class VideoActionInfo : JceStruct
	{
		public int VideoAction
		{
			get;
			set;
		}

		public int VideoSizeType
		{
			get;
			set;
		}

		public int TotalPlayTime
		{
			get;
			set;
		}

		public int CurrentPlayTime
		{
			get;
			set;
		}

		public int IsHover
		{
			get;
			set;
		}

		public VideoHoverInfo HoverInfo
		{
			get;
			set;
		}

		public int MuteVoice
		{
			get;
			set;
		}

		public int IsUserTrigger
		{
			get;
			set;
		}

		/// <summary>
		/// Tag 5 reads a nested VideoHoverInfo between plain int tags. The current HoverInfo, which
		/// is null on a fresh instance, serves as its fallback.
		/// </summary>
		public override void ReadFrom(JceInputStream ins)
		{
			this.VideoAction = ins.Read(this.VideoAction, 0, false);
			this.VideoSizeType = ins.Read(this.VideoSizeType, 1, false);
			this.TotalPlayTime = ins.Read(this.TotalPlayTime, 2, false);
			this.CurrentPlayTime = ins.Read(this.CurrentPlayTime, 3, false);
			this.IsHover = ins.Read(this.IsHover, 4, false);
			this.HoverInfo = ins.Read<VideoHoverInfo>(this.HoverInfo, 5, false);
			this.MuteVoice = ins.Read(this.MuteVoice, 6, false);
			this.IsUserTrigger = ins.Read(this.IsUserTrigger, 7, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.VideoAction, 0);
			ous.Write(this.VideoSizeType, 1);
			ous.Write(this.TotalPlayTime, 2);
			ous.Write(this.CurrentPlayTime, 3);
			ous.Write(this.IsHover, 4);
			ous.Write(this.HoverInfo, 5);
			ous.Write(this.MuteVoice, 6);
			ous.Write(this.IsUserTrigger, 7);
		}
	}

	/// <summary>
	/// Carried as DisLikeInfo under tag 4 of AdvReportInfo. The text starts empty rather than null.
	/// </summary>
	public class NegativeFeedbackInfo : JceStruct
	{
		public string NegativeFeedbackText
		{
			get;
			set;
		} = "";


		public int NegativeFeedbackRule
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.NegativeFeedbackText = ins.Read(this.NegativeFeedbackText, 0, false);
			this.NegativeFeedbackRule = ins.Read(this.NegativeFeedbackRule, 1, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.NegativeFeedbackText, 0, true);
			ous.Write(this.NegativeFeedbackRule, 1);
		}
	}

	/// <summary>
	/// Carried as CloseInfo under tag 5 of AdvReportInfo. Unlike NegativeFeedbackInfo, the int
	/// comes first at tag 0 and the string second.
	/// </summary>
	public class AdvCloseInfo : JceStruct
	{
		public int CloseScene
		{
			get;
			set;
		}

		public string CloseText
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.CloseScene = ins.Read(this.CloseScene, 0, false);
			this.CloseText = ins.Read(this.CloseText, 1, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.CloseScene, 0);
			ous.Write(this.CloseText, 1, true);
		}
	}

	/// <summary>
	/// Shared by AdvertiseLandingMsg at tag 6 and AdvertiseTrackNotice at tag 9. Changing its tags
	/// or those of its nested structs affects both messages.
	/// </summary>
	public class AdvReportInfo : JceStruct
	{
		public int AdWidth
		{
			get;
			set;
		}

		public int AdHeight
		{
			get;
			set;
		}

		public CommonClickInfo CommonClick
		{
			get;
			set;
		}

		public VideoActionInfo ActionInfo
		{
			get;
			set;
		}

		public NegativeFeedbackInfo DisLikeInfo
		{
			get;
			set;
		}

		public AdvCloseInfo CloseInfo
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdWidth = ins.Read(this.AdWidth, 0, false);
			this.AdHeight = ins.Read(this.AdHeight, 1, false);
			this.CommonClick = ins.Read<CommonClickInfo>(this.CommonClick, 2, false);
			this.ActionInfo = ins.Read<VideoActionInfo>(this.ActionInfo, 3, false);
			this.DisLikeInfo = ins.Read<NegativeFeedbackInfo>(this.DisLikeInfo, 4, false);
			this.CloseInfo = ins.Read<AdvCloseInfo>(this.CloseInfo, 5, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdWidth, 0);
			ous.Write(this.AdHeight, 1);
			ous.Write(this.CommonClick, 2);
			ous.Write(this.ActionInfo, 3);
			ous.Write(this.DisLikeInfo, 4);
			ous.Write(this.CloseInfo, 5);
		}
	}

	/// <summary>
	/// Nested under tag 17 of AdvertiseTrackNotice. The two ids at tags 0 and 1 are longs, while
	/// bAms and bBidding are ints rather than bools.
	/// </summary>
	public class FunnelTrack : JceStruct
	{
		public long Ideaid
		{
			get;
			set;
		}

		public long Unitid
		{
			get;
			set;
		}

		public int bAms
		{
			get;
			set;
		}

		public int bBidding
		{
			get;
			set;
		}

		public string innerSlotid
		{
			get;
			set;
		} = "";


		public string RecommendTraceid
		{
			get;
			set;
		} = "";


		/// <summary>
		/// The -1 survives a missing tag 6, so a decoded 0 can only come from a written 0.
		/// </summary>
		public int CardPosition
		{
			get;
			set;
		} = -1;


		public int result
		{
			get;
			set;
		}

		public string reason
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.Ideaid = ins.Read(this.Ideaid, 0, false);
			this.Unitid = ins.Read(this.Unitid, 1, false);
			this.bAms = ins.Read(this.bAms, 2, false);
			this.bBidding = ins.Read(this.bBidding, 3, false);
			this.innerSlotid = ins.Read(this.innerSlotid, 4, false);
			this.RecommendTraceid = ins.Read(this.RecommendTraceid, 5, false);
			this.CardPosition = ins.Read(this.CardPosition, 6, false);
			this.result = ins.Read(this.result, 7, false);
			this.reason = ins.Read(this.reason, 8, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.Ideaid, 0);
			ous.Write(this.Unitid, 1);
			ous.Write(this.bAms, 2);
			ous.Write(this.bBidding, 3);
			ous.Write(this.innerSlotid, 4, true);
			ous.Write(this.RecommendTraceid, 5, true);
			ous.Write(this.CardPosition, 6);
			ous.Write(this.result, 7);
			ous.Write(this.reason, 8, true);
		}
	}

	/// <summary>
	/// Its tags run 1 to 3, with no tag 0, in both ReadFrom and WriteTo. Any change must keep the
	/// two methods aligned on that numbering.
	/// </summary>
	public class NewHsReportInfo : JceStruct
	{
		public string AdStyle
		{
			get;
			set;
		} = "";


		public string AdClickArea
		{
			get;
			set;
		} = "";


		public string CloseType
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.AdStyle = ins.Read(this.AdStyle, 1, false);
			this.AdClickArea = ins.Read(this.AdClickArea, 2, false);
			this.CloseType = ins.Read(this.CloseType, 3, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdStyle, 1, true);
			ous.Write(this.AdClickArea, 2, true);
			ous.Write(this.CloseType, 3, true);
		}
	}

	/// <summary>
	/// CurrentProgress starts at 300, Voice and Frame at 1, and PlayProgress at 0. Each keeps its
	/// starting value through ReadFrom when its tag is absent.
	/// </summary>
	public class PlayInfo : JceStruct
	{
		public int CurrentProgress
		{
			get;
			set;
		} = 300;


		public int Voice
		{
			get;
			set;
		} = 1;


		public int PlayProgress
		{
			get;
			set;
		}

		public int Frame
		{
			get;
			set;
		} = 1;


		public override void ReadFrom(JceInputStream _is)
		{
			this.CurrentProgress = _is.Read(this.CurrentProgress, 0, false);
			this.Voice = _is.Read(this.Voice, 1, false);
			this.PlayProgress = _is.Read(this.PlayProgress, 2, false);
			this.Frame = _is.Read(this.Frame, 3, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.CurrentProgress, 0);
			_os.Write(this.Voice, 1);
			_os.Write(this.PlayProgress, 2);
			_os.Write(this.Frame, 3);
		}
	}

	/// <summary>
	/// Embeds a full AdvertiseTrackNotice under tag 4. The notice's own tags 0 to 25 live inside
	/// that nested struct, so they do not clash with this type's tags 0 to 5.
	/// </summary>
	public class SetTrackSdkConfig : JceStruct
	{
		public string Id
		{
			get;
			set;
		} = "";


		public string SdkConf
		{
			get;
			set;
		} = "";


		/// <summary>
		/// Defaults to true, so a message without tag 2 decodes with ThirdUrlState true.
		/// </summary>
		public bool ThirdUrlState
		{
			get;
			set;
		} = true;


		public string ServerContextStr
		{
			get;
			set;
		} = "";


		public AdvertiseTrackNotice TrackNotice
		{
			get;
			set;
		}

		/// <summary>
		/// Has no initializer, so on a fresh instance it stays null after ReadFrom if tag 5 is
		/// absent.
		/// </summary>
		public Dictionary<string, string> Extra
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.Id = ins.Read(this.Id, 0, false);
			this.SdkConf = ins.Read(this.SdkConf, 1, false);
			this.ThirdUrlState = ins.Read(this.ThirdUrlState, 2, false);
			this.ServerContextStr = ins.Read(this.ServerContextStr, 3, false);
			this.TrackNotice = ins.Read<AdvertiseTrackNotice>(this.TrackNotice, 4, false);
			this.Extra = ins.Read<Dictionary<string, string>>(this.Extra, 5, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.Id, 0, true);
			ous.Write(this.SdkConf, 1, true);
			ous.Write(this.ThirdUrlState, 2);
			ous.Write(this.ServerContextStr, 3, true);
			ous.Write(this.TrackNotice, 4);
			ous.Write(this.Extra, 5);
		}
	}

}
