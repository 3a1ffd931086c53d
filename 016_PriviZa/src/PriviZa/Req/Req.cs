/*
 * Defines Jce-serialized request messages for several ad placements. Every request type nests an
 * AdvReq, carrying anchor and game details, under tag 0, and adds its own slot, trace or
 * request-id fields from tag 1 upward. As in the other message types, ReadFrom falls back to each
 * property's current value when a tag is absent, and WriteTo emits the same tags in order. So
 * ChatTopBannerReq's Turn keeps its initial 1, and initialized strings stay empty rather than
 * null.
 */
using Wup.Jce;

namespace PriviZa.Req
{
	/// <summary>
	/// RewardReq and SmallWindmillReq share tags 0 to 2 (AdvReqInfo, SlotCnt, SlotCode). They
	/// differ from tag 3: Traceid here, Source there.
	/// </summary>
	public class RewardReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		public int SlotCnt
		{
			get;
			set;
		}

		public string SlotCode
		{
			get;
			set;
		} = "";


		public string Traceid
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.SlotCnt = ins.Read(this.SlotCnt, 1, false);
			this.SlotCode = ins.Read(this.SlotCode, 2, false);
			this.Traceid = ins.Read(this.Traceid, 3, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.SlotCnt, 1);
			ous.Write(this.SlotCode, 2, true);
			ous.Write(this.Traceid, 3, true);
		}
	}

	public class SmallWindmillReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		public int SlotCnt
		{
			get;
			set;
		}

		public string SlotCode
		{
			get;
			set;
		} = "";


		public int Source
		{
			get;
			set;
		}

		/// <summary>
		/// iReqId sits at tag 4 here and in PreRollReq, at tag 2 in OfflineReq and at tag 3 in
		/// ChatTopBannerReq. Code that handles several request types cannot assume one tag for it.
		/// </summary>
		public int iReqId
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.SlotCnt = ins.Read(this.SlotCnt, 1, false);
			this.SlotCode = ins.Read(this.SlotCode, 2, false);
			this.Source = ins.Read(this.Source, 3, false);
			this.iReqId = ins.Read(this.iReqId, 4, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.SlotCnt, 1);
			ous.Write(this.SlotCode, 2, true);
			ous.Write(this.Source, 3);
			ous.Write(this.iReqId, 4);
		}
	}

	/// <summary>
	/// The shared payload under tag 0 of every request type in this namespace, so changing its tags
	/// changes all of them. AnchorPid is a long, while GameId is an int.
	/// </summary>
	public class AdvReq : JceStruct
	{
		public long AnchorPid
		{
			get;
			set;
		}

		public string AnchorName
		{
			get;
			set;
		} = "";


		public int GameId
		{
			get;
			set;
		}

		public string GameName
		{
			get;
			set;
		} = "";


		public string LiveDesc
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.AnchorPid = ins.Read(this.AnchorPid, 0, false);
			this.AnchorName = ins.Read(this.AnchorName, 1, false);
			this.GameId = ins.Read(this.GameId, 2, false);
			this.GameName = ins.Read(this.GameName, 3, false);
			this.LiveDesc = ins.Read(this.LiveDesc, 4, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AnchorPid, 0);
			ous.Write(this.AnchorName, 1, true);
			ous.Write(this.GameId, 2);
			ous.Write(this.GameName, 3, true);
			ous.Write(this.LiveDesc, 4, true);
		}
	}

	public class PreRollReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		/// <summary>
		/// In PreRollReq the trace id is at tag 1. RewardReq carries its Traceid at tag 3 and
		/// ChatTopBannerReq its TraceId at tag 2.
		/// </summary>
		public string TraceId
		{
			get;
			set;
		} = "";


		/// <summary>
		/// Both test fields are plain ints with no initializer, so they decode as 0 when tags 2 and
		/// 3 are absent.
		/// </summary>
		public int iTestType
		{
			get;
			set;
		}

		public int iTestTimeType
		{
			get;
			set;
		}

		public int iReqId
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.TraceId = ins.Read(this.TraceId, 1, false);
			this.iTestType = ins.Read(this.iTestType, 2, false);
			this.iTestTimeType = ins.Read(this.iTestTimeType, 3, false);
			this.iReqId = ins.Read(this.iReqId, 4, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.TraceId, 1, true);
			ous.Write(this.iTestType, 2);
			ous.Write(this.iTestTimeType, 3);
			ous.Write(this.iReqId, 4);
		}
	}

	public class OfflineReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		public string TraceId
		{
			get;
			set;
		} = "";


		public int iReqId
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.TraceId = ins.Read(this.TraceId, 1, false);
			this.iReqId = ins.Read(this.iReqId, 2, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.TraceId, 1, true);
			ous.Write(this.iReqId, 2);
		}
	}

	/// <summary>
	/// Carries no trace id or request id, unlike PreRollReq, OfflineReq and ChatTopBannerReq. Only
	/// FormType and UuidKey follow AdvReqInfo.
	/// </summary>
	public class TreasureBoxTaskReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		public int FormType
		{
			get;
			set;
		}

		public string UuidKey
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.FormType = ins.Read(this.FormType, 1, false);
			this.UuidKey = ins.Read(this.UuidKey, 2, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.FormType, 1);
			ous.Write(this.UuidKey, 2, true);
		}
	}

	public class ChatTopBannerReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		/// <summary>
		/// Starts at 1, not 0, so a ChatTopBannerReq without tag 1 decodes with Turn 1.
		/// </summary>
		public int Turn
		{
			get;
			set;
		} = 1;


		public string TraceId
		{
			get;
			set;
		} = "";


		public int iReqId
		{
			get;
			set;
		}

		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.Turn = ins.Read(this.Turn, 1, false);
			this.TraceId = ins.Read(this.TraceId, 2, false);
			this.iReqId = ins.Read(this.iReqId, 3, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.Turn, 1);
			ous.Write(this.TraceId, 2, true);
			ous.Write(this.iReqId, 3);
		}
	}

	/// <summary>
	/// Like TreasureBoxTaskReq, it has no trace or request id. Both fields after AdvReqInfo are
	/// strings that start empty, and WriteTo gives both the extra true argument.
	/// </summary>
	public class TreasureBoxVideoReq : JceStruct
	{
		public AdvReq AdvReqInfo
		{
			get;
			set;
		}

		public string BoxIconUrl
		{
			get;
			set;
		} = "";


		public string BoxType
		{
			get;
			set;
		} = "";


		public override void ReadFrom(JceInputStream ins)
		{
			this.AdvReqInfo = ins.Read<AdvReq>(this.AdvReqInfo, 0, false);
			this.BoxIconUrl = ins.Read(this.BoxIconUrl, 1, false);
			this.BoxType = ins.Read(this.BoxType, 2, false);
		}

		public override void WriteTo(JceOutputStream ous)
		{
			ous.Write(this.AdvReqInfo, 0);
			ous.Write(this.BoxIconUrl, 1, true);
			ous.Write(this.BoxType, 2, true);
		}
	}

}
