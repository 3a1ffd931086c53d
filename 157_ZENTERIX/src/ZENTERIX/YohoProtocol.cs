/*
 * Defines twelve sealed data types for a tagged binary wire format built on the Wup.Jce library:
 * game schedule entries with team, moment and jump settings, duel cards, template items carrying a
 * recursive value tree, media elements, emulator cards and filter tags. Each class derives from
 * JceStruct and overrides WriteTo, ReadFrom and Display. WriteTo sends every property to the
 * output stream under a fixed numeric tag. ReadFrom reads the same tags back. Display prints a
 * labelled text dump. Nested struct and list properties are handed to the stream, which serialises
 * them as part of the parent. No state is shared between instances.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	/// <summary>
	/// A schedule entry made of scalar fields plus seven nested structs: two team infos, stream
	/// info, video, moments, multi-team list and extra info. None of the three methods uses tags 2,
	/// 22 or 25, so those numbers are free for this class, but only if the writer and the reader
	/// are changed together.
	/// </summary>
	public sealed class DiscoverGameSchedule : JceStruct
	{
		public DiscoverGameSchedule()
		{
		}

		public int sid
		{
			get
			{
				return this._sid;
			}
			set
			{
				this._sid = value;
			}
		}

		public int weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				this._weight = value;
			}
		}

		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		public int team_a
		{
			get
			{
				return this._team_a;
			}
			set
			{
				this._team_a = value;
			}
		}

		public int team_b
		{
			get
			{
				return this._team_b;
			}
			set
			{
				this._team_b = value;
			}
		}

		public int team_a_result
		{
			get
			{
				return this._team_a_result;
			}
			set
			{
				this._team_a_result = value;
			}
		}

		public int team_b_result
		{
			get
			{
				return this._team_b_result;
			}
			set
			{
				this._team_b_result = value;
			}
		}

		/// <summary>
		/// Struct-typed auto-properties like this one have no initializer, so they start null on a
		/// new instance. The string properties are different: their backing fields start as "".
		/// </summary>
		public DiscoverTeamInfo tTeamAInfo { get; set; }

		public DiscoverTeamInfo tTeamBInfo { get; set; }

		public int iType
		{
			get
			{
				return this._iType;
			}
			set
			{
				this._iType = value;
			}
		}

		public string video_url
		{
			get
			{
				return this._video_url;
			}
			set
			{
				this._video_url = value;
			}
		}

		public long start_time
		{
			get
			{
				return this._start_time;
			}
			set
			{
				this._start_time = value;
			}
		}

		public long end_time
		{
			get
			{
				return this._end_time;
			}
			set
			{
				this._end_time = value;
			}
		}

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public int program_id
		{
			get
			{
				return this._program_id;
			}
			set
			{
				this._program_id = value;
			}
		}

		public string sRoomUrl
		{
			get
			{
				return this._sRoomUrl;
			}
			set
			{
				this._sRoomUrl = value;
			}
		}

		public string logo
		{
			get
			{
				return this._logo;
			}
			set
			{
				this._logo = value;
			}
		}

		public int mid
		{
			get
			{
				return this._mid;
			}
			set
			{
				this._mid = value;
			}
		}

		public long lPid
		{
			get
			{
				return this._lPid;
			}
			set
			{
				this._lPid = value;
			}
		}

		/// <summary>
		/// Like the team info properties, these three nested structs stay null until they are
		/// assigned or filled by ReadFrom.
		/// </summary>
		public SimpleStreamInfo tStreamInfo { get; set; }

		public VideoInfo tVideo { get; set; }

		public DiscoverMomentInfo tMomentInfo { get; set; }

		public long lDiscussId
		{
			get
			{
				return this._lDiscussId;
			}
			set
			{
				this._lDiscussId = value;
			}
		}

		public DiscoverMultiTeamInfo tMultiTeamInfos { get; set; }

		public int iForceNoTeam
		{
			get
			{
				return this._iForceNoTeam;
			}
			set
			{
				this._iForceNoTeam = value;
			}
		}

		public string sMatchIconUrl
		{
			get
			{
				return this._sMatchIconUrl;
			}
			set
			{
				this._sMatchIconUrl = value;
			}
		}

		public string sShareBackGroundUrl
		{
			get
			{
				return this._sShareBackGroundUrl;
			}
			set
			{
				this._sShareBackGroundUrl = value;
			}
		}

		public int iShareBackGroundTextType
		{
			get
			{
				return this._iShareBackGroundTextType;
			}
			set
			{
				this._iShareBackGroundTextType = value;
			}
		}

		public string sStage
		{
			get
			{
				return this._sStage;
			}
			set
			{
				this._sStage = value;
			}
		}

		public ScheduleExtraInfo tExtraInfo { get; set; }

		/// <summary>
		/// Writes every property under its tag in ascending tag order. The tag number, not the
		/// property name, is what ReadFrom matches on. If a tag changes here but not in ReadFrom,
		/// the value is written under one number and looked for under another. The reader then
		/// keeps its fallback, or picks up a different field under that tag.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sid, 0);
			_os.Write(this.weight, 1);
			// Every string write in this file passes a third argument of true, while the int,
			// long, double, struct and list writes do not. New string fields follow the same
			// pattern.
			_os.Write(this.title, 3, true);
			_os.Write(this.team_a, 4);
			_os.Write(this.team_b, 5);
			_os.Write(this.team_a_result, 6);
			_os.Write(this.team_b_result, 7);
			_os.Write(this.tTeamAInfo, 8);
			_os.Write(this.tTeamBInfo, 9);
			_os.Write(this.iType, 10);
			_os.Write(this.video_url, 11, true);
			_os.Write(this.start_time, 12);
			_os.Write(this.end_time, 13);
			_os.Write(this.name, 14, true);
			_os.Write(this.program_id, 15);
			_os.Write(this.sRoomUrl, 16, true);
			_os.Write(this.logo, 17, true);
			_os.Write(this.mid, 18);
			_os.Write(this.lPid, 19);
			_os.Write(this.tStreamInfo, 20);
			_os.Write(this.tVideo, 21);
			// Tag 23 follows tag 21 because 22 is unused. Nothing here requires tags to be
			// contiguous, only that they match ReadFrom.
			_os.Write(this.tMomentInfo, 23);
			_os.Write(this.lDiscussId, 24);
			_os.Write(this.tMultiTeamInfos, 26);
			_os.Write(this.iForceNoTeam, 27);
			_os.Write(this.sMatchIconUrl, 28, true);
			_os.Write(this.sShareBackGroundUrl, 29, true);
			_os.Write(this.iShareBackGroundTextType, 30);
			_os.Write(this.sStage, 31, true);
			_os.Write(this.tExtraInfo, 32);
		}

		/// <summary>
		/// Each Read call gets the property's current value as the fallback and false as the third
		/// argument, so a tag missing from the input is not required. For example, an input holding
		/// only tags 0 and 3 sets sid and title. Every other field keeps what the instance already
		/// held: 0 for numbers, "" for strings, null for structs on a fresh object. The calls
		/// follow the same ascending tag order as WriteTo.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sid = _is.Read(this.sid, 0, false);
			this.weight = _is.Read(this.weight, 1, false);
			this.title = _is.Read(this.title, 3, false);
			this.team_a = _is.Read(this.team_a, 4, false);
			this.team_b = _is.Read(this.team_b, 5, false);
			this.team_a_result = _is.Read(this.team_a_result, 6, false);
			this.team_b_result = _is.Read(this.team_b_result, 7, false);
			// Struct reads return object and are cast back to the property's declared type. If the
			// stream returned another type, the C# cast would throw InvalidCastException and stop
			// the remaining reads.
			this.tTeamAInfo = (DiscoverTeamInfo)_is.Read(this.tTeamAInfo, 8, false);
			this.tTeamBInfo = (DiscoverTeamInfo)_is.Read(this.tTeamBInfo, 9, false);
			this.iType = _is.Read(this.iType, 10, false);
			this.video_url = _is.Read(this.video_url, 11, false);
			this.start_time = _is.Read(this.start_time, 12, false);
			this.end_time = _is.Read(this.end_time, 13, false);
			this.name = _is.Read(this.name, 14, false);
			this.program_id = _is.Read(this.program_id, 15, false);
			this.sRoomUrl = _is.Read(this.sRoomUrl, 16, false);
			this.logo = _is.Read(this.logo, 17, false);
			this.mid = _is.Read(this.mid, 18, false);
			this.lPid = _is.Read(this.lPid, 19, false);
			this.tStreamInfo = (SimpleStreamInfo)_is.Read(this.tStreamInfo, 20, false);
			this.tVideo = (VideoInfo)_is.Read(this.tVideo, 21, false);
			this.tMomentInfo = (DiscoverMomentInfo)_is.Read(this.tMomentInfo, 23, false);
			this.lDiscussId = _is.Read(this.lDiscussId, 24, false);
			this.tMultiTeamInfos = (DiscoverMultiTeamInfo)_is.Read(this.tMultiTeamInfos, 26, false);
			this.iForceNoTeam = _is.Read(this.iForceNoTeam, 27, false);
			this.sMatchIconUrl = _is.Read(this.sMatchIconUrl, 28, false);
			this.sShareBackGroundUrl = _is.Read(this.sShareBackGroundUrl, 29, false);
			this.iShareBackGroundTextType = _is.Read(this.iShareBackGroundTextType, 30, false);
			this.sStage = _is.Read(this.sStage, 31, false);
			// Tag 32 is the last tag this class reads. A new field added after it would need a
			// matching Write call in WriteTo and a Display line to stay consistent.
			this.tExtraInfo = (ScheduleExtraInfo)_is.Read(this.tExtraInfo, 32, false);
		}

		/// <summary>
		/// Builds one JceDisplayer at the given indent level and prints each property with a
		/// literal label, in the same order as the tags. Labels are plain strings, so renaming a
		/// property does not change its label unless the literal is edited too. Nested structs go
		/// through the generic Display&lt;T&gt; overload.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sid, "sid");
			jceDisplayer.Display(this.weight, "weight");
			jceDisplayer.Display(this.title, "title");
			jceDisplayer.Display(this.team_a, "team_a");
			jceDisplayer.Display(this.team_b, "team_b");
			jceDisplayer.Display(this.team_a_result, "team_a_result");
			jceDisplayer.Display(this.team_b_result, "team_b_result");
			jceDisplayer.Display<DiscoverTeamInfo>(this.tTeamAInfo, "tTeamAInfo");
			jceDisplayer.Display<DiscoverTeamInfo>(this.tTeamBInfo, "tTeamBInfo");
			jceDisplayer.Display(this.iType, "iType");
			jceDisplayer.Display(this.video_url, "video_url");
			jceDisplayer.Display(this.start_time, "start_time");
			jceDisplayer.Display(this.end_time, "end_time");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.program_id, "program_id");
			jceDisplayer.Display(this.sRoomUrl, "sRoomUrl");
			jceDisplayer.Display(this.logo, "logo");
			jceDisplayer.Display(this.mid, "mid");
			jceDisplayer.Display(this.lPid, "lPid");
			jceDisplayer.Display<SimpleStreamInfo>(this.tStreamInfo, "tStreamInfo");
			jceDisplayer.Display<VideoInfo>(this.tVideo, "tVideo");
			jceDisplayer.Display<DiscoverMomentInfo>(this.tMomentInfo, "tMomentInfo");
			jceDisplayer.Display(this.lDiscussId, "lDiscussId");
			jceDisplayer.Display<DiscoverMultiTeamInfo>(this.tMultiTeamInfos, "tMultiTeamInfos");
			jceDisplayer.Display(this.iForceNoTeam, "iForceNoTeam");
			jceDisplayer.Display(this.sMatchIconUrl, "sMatchIconUrl");
			jceDisplayer.Display(this.sShareBackGroundUrl, "sShareBackGroundUrl");
			jceDisplayer.Display(this.iShareBackGroundTextType, "iShareBackGroundTextType");
			jceDisplayer.Display(this.sStage, "sStage");
			jceDisplayer.Display<ScheduleExtraInfo>(this.tExtraInfo, "tExtraInfo");
		}

		/// <summary>
		/// Backing fields for the scalar properties. Strings start as "" rather than null. Numeric
		/// fields start at 0, and those are the values WriteTo sends for any field never set.
		/// </summary>
		private int _sid;

		private int _weight;

		private string _title = "";

		private int _team_a;

		private int _team_b;

		private int _team_a_result;

		private int _team_b_result;

		private int _iType;

		private string _video_url = "";

		private long _start_time;

		private long _end_time;

		private string _name = "";

		private int _program_id;

		private string _sRoomUrl = "";

		private string _logo = "";

		private int _mid;

		private long _lPid;

		private long _lDiscussId;

		private int _iForceNoTeam;

		private string _sMatchIconUrl = "";

		private string _sShareBackGroundUrl = "";

		private int _iShareBackGroundTextType;

		private string _sStage = "";
	}

	/// <summary>
	/// Three int jump-type codes under tags 0 to 2. This class only stores and transports them;
	/// nothing here gives meaning to any particular value.
	/// </summary>
	public sealed class DiscoverGameScheduleJumpInfo : JceStruct
	{
		public DiscoverGameScheduleJumpInfo()
		{
		}

		public int iMatchNoLiveJumpType
		{
			get
			{
				return this._iMatchNoLiveJumpType;
			}
			set
			{
				this._iMatchNoLiveJumpType = value;
			}
		}

		public int iMatchLiveJumpType
		{
			get
			{
				return this._iMatchLiveJumpType;
			}
			set
			{
				this._iMatchLiveJumpType = value;
			}
		}

		public int iMachRePlayJumpType
		{
			get
			{
				return this._iMachRePlayJumpType;
			}
			set
			{
				this._iMachRePlayJumpType = value;
			}
		}

		/// <summary>
		/// The writes and the reads below use the same tags 0, 1 and 2 in the same order. Display
		/// uses the same names as labels.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iMatchNoLiveJumpType, 0);
			_os.Write(this.iMatchLiveJumpType, 1);
			_os.Write(this.iMachRePlayJumpType, 2);
		}

		/// <summary>
		/// A missing tag leaves the current value in place, so a fresh instance reports 0 for any
		/// of the three values the input lacks.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iMatchNoLiveJumpType = _is.Read(this.iMatchNoLiveJumpType, 0, false);
			this.iMatchLiveJumpType = _is.Read(this.iMatchLiveJumpType, 1, false);
			this.iMachRePlayJumpType = _is.Read(this.iMachRePlayJumpType, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iMatchNoLiveJumpType, "iMatchNoLiveJumpType");
			jceDisplayer.Display(this.iMatchLiveJumpType, "iMatchLiveJumpType");
			jceDisplayer.Display(this.iMachRePlayJumpType, "iMachRePlayJumpType");
		}

		private int _iMatchNoLiveJumpType;

		private int _iMatchLiveJumpType;

		private int _iMachRePlayJumpType;
	}

	/// <summary>
	/// Wraps a single list of MomentInfo under tag 0. DiscoverGameSchedule holds one of these as
	/// tMomentInfo under tag 23. DynamicValue carries a MomentInfo list directly instead, under its
	/// own tag 7.
	/// </summary>
	public sealed class DiscoverMomentInfo : JceStruct
	{
		public DiscoverMomentInfo()
		{
		}

		/// <summary>
		/// Has no initializer, so the list is null until assigned or read.
		/// </summary>
		public List<MomentInfo> vMomentInfo { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to object makes C# pick the Write overload that takes object, so the stream
			// decides at run time how to serialise the list.
			_os.Write((object)this.vMomentInfo, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The read returns object, and the result is cast back to List<MomentInfo>. The
			// current list, possibly null, is passed in as the fallback.
			this.vMomentInfo = (List<MomentInfo>)_is.Read(this.vMomentInfo, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display<MomentInfo>(this.vMomentInfo, "vMomentInfo");
		}
	}

	/// <summary>
	/// Wraps a list of DiscoverTeamInfo under tag 0. DiscoverGameSchedule stores it as
	/// tMultiTeamInfos under tag 26, next to its two single team slots under tags 8 and 9.
	/// </summary>
	public sealed class DiscoverMultiTeamInfo : JceStruct
	{
		public DiscoverMultiTeamInfo()
		{
		}

		public List<DiscoverTeamInfo> vTeamInfos { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// Same object-overload pattern as DiscoverMomentInfo.WriteTo, so the list element type
			// is resolved by the stream.
			_os.Write((object)this.vTeamInfos, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vTeamInfos = (List<DiscoverTeamInfo>)_is.Read(this.vTeamInfos, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display<DiscoverTeamInfo>(this.vTeamInfos, "vTeamInfos");
		}
	}

	/// <summary>
	/// A team record: an int id, name and avatar strings, and an int score under tags 0 to 3. The
	/// same type fills tTeamAInfo, tTeamBInfo and each entry of DiscoverMultiTeamInfo.vTeamInfos.
	/// </summary>
	public sealed class DiscoverTeamInfo : JceStruct
	{
		public DiscoverTeamInfo()
		{
		}

		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string avatar
		{
			get
			{
				return this._avatar;
			}
			set
			{
				this._avatar = value;
			}
		}

		public int iScore
		{
			get
			{
				return this._iScore;
			}
			set
			{
				this._iScore = value;
			}
		}

		/// <summary>
		/// The string fields name and avatar get the extra true argument. The int fields id and
		/// iScore do not.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.id, 0);
			_os.Write(this.name, 1, true);
			_os.Write(this.avatar, 2, true);
			_os.Write(this.iScore, 3);
		}

		/// <summary>
		/// An absent tag keeps the prior value, so a team with no score in the input keeps iScore
		/// at 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.id = _is.Read(this.id, 0, false);
			this.name = _is.Read(this.name, 1, false);
			this.avatar = _is.Read(this.avatar, 2, false);
			this.iScore = _is.Read(this.iScore, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.avatar, "avatar");
			jceDisplayer.Display(this.iScore, "iScore");
		}

		private int _id;

		private string _name = "";

		private string _avatar = "";

		private int _iScore;
	}

	/// <summary>
	/// Carries an int id, an int position and a trace string under tags 0 to 2. The class stores
	/// and transports them and does not check any range for iPos.
	/// </summary>
	public sealed class DuelCard : JceStruct
	{
		public DuelCard()
		{
		}

		public int iId
		{
			get
			{
				return this._iId;
			}
			set
			{
				this._iId = value;
			}
		}

		public int iPos
		{
			get
			{
				return this._iPos;
			}
			set
			{
				this._iPos = value;
			}
		}

		public string sTraceId
		{
			get
			{
				return this._sTraceId;
			}
			set
			{
				this._sTraceId = value;
			}
		}

		/// <summary>
		/// Tag order matches ReadFrom and Display exactly. Moving a field means changing all three
		/// methods.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iId, 0);
			_os.Write(this.iPos, 1);
			_os.Write(this.sTraceId, 2, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.iPos = _is.Read(this.iPos, 1, false);
			this.sTraceId = _is.Read(this.sTraceId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iId, "iId");
			jceDisplayer.Display(this.iPos, "iPos");
			jceDisplayer.Display(this.sTraceId, "sTraceId");
		}

		private int _iId;

		private int _iPos;

		private string _sTraceId = "";
	}

	/// <summary>
	/// A template reference string under tag 0, with a DynamicValue tree under tag 1 as its data,
	/// plus an int id and a string id under tags 2 and 3. Because tData is a DynamicValue, one item
	/// can hold an arbitrarily nested object or array.
	/// </summary>
	public sealed class DynamicItem : JceStruct
	{
		public DynamicItem()
		{
		}

		public string sTemplateUrl
		{
			get
			{
				return this._sTemplateUrl;
			}
			set
			{
				this._sTemplateUrl = value;
			}
		}

		public DynamicValue tData { get; set; }

		public int iId
		{
			get
			{
				return this._iId;
			}
			set
			{
				this._iId = value;
			}
		}

		public string sId
		{
			get
			{
				return this._sId;
			}
			set
			{
				this._sId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTemplateUrl, 0, true);
			_os.Write(this.tData, 1);
			_os.Write(this.iId, 2);
			_os.Write(this.sId, 3, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sTemplateUrl = _is.Read(this.sTemplateUrl, 0, false);
			// tData starts null. The read casts the returned object to DynamicValue, and that
			// object can itself hold nested DynamicValue maps and lists.
			this.tData = (DynamicValue)_is.Read(this.tData, 1, false);
			this.iId = _is.Read(this.iId, 2, false);
			this.sId = _is.Read(this.sId, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sTemplateUrl, "sTemplateUrl");
			jceDisplayer.Display<DynamicValue>(this.tData, "tData");
			jceDisplayer.Display(this.iId, "iId");
			jceDisplayer.Display(this.sId, "sId");
		}

		private string _sTemplateUrl = "";

		private int _iId;

		private string _sId = "";
	}

	/// <summary>
	/// A recursive value: mpObject maps strings to further DynamicValue instances and vArray lists
	/// them. The nesting depth is set only by the data. Alongside these it carries a string, a
	/// long, a double and two typed lists. Nothing in this class ties iType to which of these is
	/// filled. WriteTo sends all eight tags every time, and ReadFrom accepts any subset.
	/// </summary>
	public sealed class DynamicValue : JceStruct
	{
		public DynamicValue()
		{
		}

		public int iType
		{
			get
			{
				return this._iType;
			}
			set
			{
				this._iType = value;
			}
		}

		/// <summary>
		/// Reference-typed properties here start null. Only sString has a non-null start value, "".
		/// </summary>
		public Dictionary<string, DynamicValue> mpObject { get; set; }

		public List<DynamicValue> vArray { get; set; }

		public string sString
		{
			get
			{
				return this._sString;
			}
			set
			{
				this._sString = value;
			}
		}

		public long lIntegar
		{
			get
			{
				return this._lIntegar;
			}
			set
			{
				this._lIntegar = value;
			}
		}

		public double dDouble
		{
			get
			{
				return this._dDouble;
			}
			set
			{
				this._dDouble = value;
			}
		}

		public List<SimpleStreamInfo> vStreamInfo { get; set; }

		public List<MomentInfo> vMomentInfo { get; set; }

		/// <summary>
		/// Writing a deep tree recurses through the stream, since each nested DynamicValue in
		/// mpObject or vArray is itself a JceStruct with this same WriteTo.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iType, 0);
			// The dictionary is cast to IDictionary and the lists to object. These casts choose
			// which Write overload C# binds to, so the map goes through the dictionary path and
			// the lists through the object path.
			_os.Write((IDictionary)this.mpObject, 1);
			_os.Write((object)this.vArray, 2);
			_os.Write(this.sString, 3, true);
			_os.Write(this.lIntegar, 4);
			_os.Write(this.dDouble, 5);
			_os.Write((object)this.vStreamInfo, 6);
			_os.Write((object)this.vMomentInfo, 7);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iType = _is.Read(this.iType, 0, false);
			// The map and list reads return object and are cast back to the concrete generic types
			// the properties declare.
			this.mpObject = (Dictionary<string, DynamicValue>)_is.Read(this.mpObject, 1, false);
			this.vArray = (List<DynamicValue>)_is.Read(this.vArray, 2, false);
			this.sString = _is.Read(this.sString, 3, false);
			this.lIntegar = _is.Read(this.lIntegar, 4, false);
			// This is the only read in the file wrapped in an explicit (double) cast. The value
			// comes back from the stream and is converted to double before it is stored.
			this.dDouble = (double)_is.Read(this.dDouble, 5, false);
			this.vStreamInfo = (List<SimpleStreamInfo>)_is.Read(this.vStreamInfo, 6, false);
			this.vMomentInfo = (List<MomentInfo>)_is.Read(this.vMomentInfo, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.iType, "iType");
			// Display names both type arguments of the map, string and DynamicValue, so the
			// displayer can print the keys and the nested values.
			jceDisplayer.Display<string, DynamicValue>(this.mpObject, "mpObject");
			jceDisplayer.Display<DynamicValue>(this.vArray, "vArray");
			jceDisplayer.Display(this.sString, "sString");
			jceDisplayer.Display(this.lIntegar, "lIntegar");
			jceDisplayer.Display(this.dDouble, "dDouble");
			jceDisplayer.Display<SimpleStreamInfo>(this.vStreamInfo, "vStreamInfo");
			jceDisplayer.Display<MomentInfo>(this.vMomentInfo, "vMomentInfo");
		}

		private int _iType;

		private string _sString = "";

		private long _lIntegar;

		private double _dDouble;
	}

	/// <summary>
	/// A media element with id, type and element type codes, two int second counts, image, video,
	/// icon and first-frame URLs, brand and description text, an action caption, a video id, tags
	/// text and a byte list. Its tags start at 1, and 18 and 19 are unused, so tag 0 and those two
	/// numbers are free in this class.
	/// </summary>
	public sealed class Element : JceStruct
	{
		public Element()
		{
		}

		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Unlike the other properties, type is an auto-property with no private backing field. It
		/// still starts at 0 and is written and read under tag 2.
		/// </summary>
		public int type { get; set; }

		public int closeSec
		{
			get
			{
				return this._closeSec;
			}
			set
			{
				this._closeSec = value;
			}
		}

		public int showSec
		{
			get
			{
				return this._showSec;
			}
			set
			{
				this._showSec = value;
			}
		}

		public string imageUrl
		{
			get
			{
				return this._imageUrl;
			}
			set
			{
				this._imageUrl = value;
			}
		}

		public string videoUrl
		{
			get
			{
				return this._videoUrl;
			}
			set
			{
				this._videoUrl = value;
			}
		}

		public int videoDuration
		{
			get
			{
				return this._videoDuration;
			}
			set
			{
				this._videoDuration = value;
			}
		}

		public string iconUrl
		{
			get
			{
				return this._iconUrl;
			}
			set
			{
				this._iconUrl = value;
			}
		}

		public string brand
		{
			get
			{
				return this._brand;
			}
			set
			{
				this._brand = value;
			}
		}

		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public string actionTxt
		{
			get
			{
				return this._actionTxt;
			}
			set
			{
				this._actionTxt = value;
			}
		}

		public long elementId
		{
			get
			{
				return this._elementId;
			}
			set
			{
				this._elementId = value;
			}
		}

		public int elementType
		{
			get
			{
				return this._elementType;
			}
			set
			{
				this._elementType = value;
			}
		}

		public long vid
		{
			get
			{
				return this._vid;
			}
			set
			{
				this._vid = value;
			}
		}

		public string firstFrameUrl
		{
			get
			{
				return this._firstFrameUrl;
			}
			set
			{
				this._firstFrameUrl = value;
			}
		}

		public string transferVideoUrl
		{
			get
			{
				return this._transferVideoUrl;
			}
			set
			{
				this._transferVideoUrl = value;
			}
		}

		public string tags
		{
			get
			{
				return this._tags;
			}
			set
			{
				this._tags = value;
			}
		}

		/// <summary>
		/// Stored as a List&lt;byte&gt; with no initializer, so it stays null until set or read.
		/// The byte contents are passed through without being interpreted.
		/// </summary>
		public List<byte> adExtCommonInfo { get; set; }

		/// <summary>
		/// Every string uses the extra true argument. The int and long fields are written plainly,
		/// in ascending tags 1 to 17 and then 20.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.id, 1, true);
			_os.Write(this.type, 2);
			_os.Write(this.closeSec, 3);
			_os.Write(this.showSec, 4);
			_os.Write(this.imageUrl, 5, true);
			_os.Write(this.videoUrl, 6, true);
			_os.Write(this.videoDuration, 7);
			_os.Write(this.iconUrl, 8, true);
			_os.Write(this.brand, 9, true);
			_os.Write(this.description, 10, true);
			_os.Write(this.actionTxt, 11, true);
			_os.Write(this.elementId, 12);
			_os.Write(this.elementType, 13);
			_os.Write(this.vid, 14);
			_os.Write(this.firstFrameUrl, 15, true);
			_os.Write(this.transferVideoUrl, 16, true);
			_os.Write(this.tags, 17, true);
			// Unlike the lists in the other classes, this one is not cast to object. C# binds this
			// call by the list's static type, List<byte>.
			_os.Write(this.adExtCommonInfo, 20);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.id = _is.Read(this.id, 1, false);
			this.type = _is.Read(this.type, 2, false);
			this.closeSec = _is.Read(this.closeSec, 3, false);
			this.showSec = _is.Read(this.showSec, 4, false);
			this.imageUrl = _is.Read(this.imageUrl, 5, false);
			this.videoUrl = _is.Read(this.videoUrl, 6, false);
			this.videoDuration = _is.Read(this.videoDuration, 7, false);
			this.iconUrl = _is.Read(this.iconUrl, 8, false);
			this.brand = _is.Read(this.brand, 9, false);
			this.description = _is.Read(this.description, 10, false);
			this.actionTxt = _is.Read(this.actionTxt, 11, false);
			this.elementId = _is.Read(this.elementId, 12, false);
			this.elementType = _is.Read(this.elementType, 13, false);
			this.vid = _is.Read(this.vid, 14, false);
			this.firstFrameUrl = _is.Read(this.firstFrameUrl, 15, false);
			this.transferVideoUrl = _is.Read(this.transferVideoUrl, 16, false);
			this.tags = _is.Read(this.tags, 17, false);
			// The byte list is read back from tag 20 with the current list as the fallback, and
			// the returned object is cast to List<byte>.
			this.adExtCommonInfo = (List<byte>)_is.Read(this.adExtCommonInfo, 20, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.type, "type");
			jceDisplayer.Display(this.closeSec, "closeSec");
			jceDisplayer.Display(this.showSec, "showSec");
			jceDisplayer.Display(this.imageUrl, "imageUrl");
			jceDisplayer.Display(this.videoUrl, "videoUrl");
			jceDisplayer.Display(this.videoDuration, "videoDuration");
			jceDisplayer.Display(this.iconUrl, "iconUrl");
			jceDisplayer.Display(this.brand, "brand");
			jceDisplayer.Display(this.description, "description");
			jceDisplayer.Display(this.actionTxt, "actionTxt");
			jceDisplayer.Display(this.elementId, "elementId");
			jceDisplayer.Display(this.elementType, "elementType");
			jceDisplayer.Display(this.vid, "vid");
			jceDisplayer.Display(this.firstFrameUrl, "firstFrameUrl");
			jceDisplayer.Display(this.transferVideoUrl, "transferVideoUrl");
			jceDisplayer.Display(this.tags, "tags");
			jceDisplayer.Display<byte>(this.adExtCommonInfo, "adExtCommonInfo");
		}

		private string _id = "";

		private int _closeSec;

		private int _showSec;

		private string _imageUrl = "";

		private string _videoUrl = "";

		private int _videoDuration;

		private string _iconUrl = "";

		private string _brand = "";

		private string _description = "";

		private string _actionTxt = "";

		private long _elementId;

		private int _elementType;

		private long _vid;

		private string _firstFrameUrl = "";

		private string _transferVideoUrl = "";

		private string _tags = "";
	}

	/// <summary>
	/// A card with title, description, cover, action text, a list of CornerMark, a nested button
	/// and a long game id under tags 0 to 6. vCornerMark and tButton start null. The four strings
	/// start as "".
	/// </summary>
	public sealed class EmulatorCard : JceStruct
	{
		public EmulatorCard()
		{
		}

		public string sTitle
		{
			get
			{
				return this._sTitle;
			}
			set
			{
				this._sTitle = value;
			}
		}

		public string sDesc
		{
			get
			{
				return this._sDesc;
			}
			set
			{
				this._sDesc = value;
			}
		}

		public string sCover
		{
			get
			{
				return this._sCover;
			}
			set
			{
				this._sCover = value;
			}
		}

		public List<CornerMark> vCornerMark { get; set; }

		public EmulatorCardButton tButton { get; set; }

		public string sAction
		{
			get
			{
				return this._sAction;
			}
			set
			{
				this._sAction = value;
			}
		}

		public long lGameId
		{
			get
			{
				return this._lGameId;
			}
			set
			{
				this._lGameId = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTitle, 0, true);
			_os.Write(this.sDesc, 1, true);
			_os.Write(this.sCover, 2, true);
			// The corner mark list uses the object overload, and the button uses the struct path
			// like the nested structs in DiscoverGameSchedule.
			_os.Write((object)this.vCornerMark, 3);
			_os.Write(this.tButton, 4);
			_os.Write(this.sAction, 5, true);
			_os.Write(this.lGameId, 6);
		}

		/// <summary>
		/// If tags 3 or 4 are missing, vCornerMark and tButton keep their previous values, which
		/// are null on a fresh card.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sTitle = _is.Read(this.sTitle, 0, false);
			this.sDesc = _is.Read(this.sDesc, 1, false);
			this.sCover = _is.Read(this.sCover, 2, false);
			this.vCornerMark = (List<CornerMark>)_is.Read(this.vCornerMark, 3, false);
			this.tButton = (EmulatorCardButton)_is.Read(this.tButton, 4, false);
			this.sAction = _is.Read(this.sAction, 5, false);
			this.lGameId = _is.Read(this.lGameId, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sTitle, "sTitle");
			jceDisplayer.Display(this.sDesc, "sDesc");
			jceDisplayer.Display(this.sCover, "sCover");
			jceDisplayer.Display<CornerMark>(this.vCornerMark, "vCornerMark");
			jceDisplayer.Display<EmulatorCardButton>(this.tButton, "tButton");
			jceDisplayer.Display(this.sAction, "sAction");
			jceDisplayer.Display(this.lGameId, "lGameId");
		}

		private string _sTitle = "";

		private string _sDesc = "";

		private string _sCover = "";

		private string _sAction = "";

		private long _lGameId;
	}

	/// <summary>
	/// Holds a single text string under tag 0. EmulatorCard stores it as tButton under tag 4.
	/// </summary>
	public sealed class EmulatorCardButton : JceStruct
	{
		public EmulatorCardButton()
		{
		}

		public string sText
		{
			get
			{
				return this._sText;
			}
			set
			{
				this._sText = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sText, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sText = _is.Read(this.sText, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(this.sText, "sText");
		}

		private string _sText = "";
	}

	/// <summary>
	/// A filter tag with string id, name and parent id, an int iLBS flag value, and an action
	/// string, under tags 0 to 4. sParentTagId is carried as plain text, and nothing here checks it
	/// against any other tag's sId.
	/// </summary>
	public sealed class FilterTag : JceStruct
	{
		public FilterTag()
		{
		}

		public string sId
		{
			get
			{
				return this._sId;
			}
			set
			{
				this._sId = value;
			}
		}

		public string sName
		{
			get
			{
				return this._sName;
			}
			set
			{
				this._sName = value;
			}
		}

		public string sParentTagId
		{
			get
			{
				return this._sParentTagId;
			}
			set
			{
				this._sParentTagId = value;
			}
		}

		public int iLBS
		{
			get
			{
				return this._iLBS;
			}
			set
			{
				this._iLBS = value;
			}
		}

		public string sAction
		{
			get
			{
				return this._sAction;
			}
			set
			{
				this._sAction = value;
			}
		}

		/// <summary>
		/// The four string fields take the extra true argument. The int iLBS under tag 3 does not.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sId, 0, true);
			_os.Write(this.sName, 1, true);
			_os.Write(this.sParentTagId, 2, true);
			_os.Write(this.iLBS, 3);
			_os.Write(this.sAction, 4, true);
		}

		/// <summary>
		/// Every field is optional on read. A tag absent from the input leaves sId, sName,
		/// sParentTagId and sAction at "" and iLBS at 0 on a new instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sId = _is.Read(this.sId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sParentTagId = _is.Read(this.sParentTagId, 2, false);
			this.iLBS = _is.Read(this.iLBS, 3, false);
			this.sAction = _is.Read(this.sAction, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sId, "sId");
			jceDisplayer.Display(this.sName, "sName");
			jceDisplayer.Display(this.sParentTagId, "sParentTagId");
			jceDisplayer.Display(this.iLBS, "iLBS");
			jceDisplayer.Display(this.sAction, "sAction");
		}

		private string _sId = "";

		private string _sName = "";

		private string _sParentTagId = "";

		private int _iLBS;

		private string _sAction = "";
	}
}
