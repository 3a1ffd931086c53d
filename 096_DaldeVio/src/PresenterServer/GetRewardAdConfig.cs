/*
 * Models a reward-ad configuration response and the per-presenter configuration inside it.
 * RewardAdConfigRsp carries a code and message, two flags, a RewardAdConfigVo and an expiry value.
 * It also carries a map of AdLayout keyed by long, status and slot objects, several integer
 * switches, a string map and an activity config. Both classes write fields in ascending tag order
 * and read every tag as optional, so a response missing fields decodes to the defaults set in the
 * field initializers.
 */
#define TRACE
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace PresenterServer;

public sealed class RewardAdConfigRsp : JceStruct
{
	private string _message = "";

	private int _code;

	/// <summary>
	/// hasConfig and request default to true, unlike the other fields, so decoding data that lacks
	/// tag 2 or 3 yields true rather than false.
	/// </summary>
	private bool _hasConfig = true;

	private bool _request = true;

	private long _expireTime;

	private int _audioAd;

	private int _eventAd;

	private int _showNotice;

	private long _pushRemainTime;

	public int code
	{
		get
		{
			return _code;
		}
		set
		{
			_code = value;
		}
	}

	public string message
	{
		get
		{
			return _message;
		}
		set
		{
			_message = value;
		}
	}

	public bool hasConfig
	{
		get
		{
			return _hasConfig;
		}
		set
		{
			_hasConfig = value;
		}
	}

	public bool request
	{
		get
		{
			return _request;
		}
		set
		{
			_request = value;
		}
	}

	/// <summary>
	/// config and the other reference-typed members (adLayoutMap, adStatus, permanentSlotConfig,
	/// extra, activityConfig) have no initializer and stay null unless they are assigned or read.
	/// </summary>
	public RewardAdConfigVo config { get; set; }

	public long expireTime
	{
		get
		{
			return _expireTime;
		}
		set
		{
			_expireTime = value;
		}
	}

	/// <summary>
	/// adLayoutMap maps long keys to AdLayout, the same type that RewardAdConfigVo exposes as its
	/// single layout.
	/// </summary>
	public Dictionary<long, AdLayout> adLayoutMap { get; set; }

	public AdStatus adStatus { get; set; }

	public PermanentSlotConfig permanentSlotConfig { get; set; }

	public int audioAd
	{
		get
		{
			return _audioAd;
		}
		set
		{
			_audioAd = value;
		}
	}

	public int eventAd
	{
		get
		{
			return _eventAd;
		}
		set
		{
			_eventAd = value;
		}
	}

	public int showNotice
	{
		get
		{
			return _showNotice;
		}
		set
		{
			_showNotice = value;
		}
	}

	public long pushRemainTime
	{
		get
		{
			return _pushRemainTime;
		}
		set
		{
			_pushRemainTime = value;
		}
	}

	/// <summary>
	/// extra is a string-to-string map carried as a Jce map under tag 18.
	/// </summary>
	public Dictionary<string, string> extra { get; set; }

	public RewardAdActivityConfig activityConfig { get; set; }

	public RewardAdConfigRsp()
	{
	}

	/// <summary>
	/// Tags run from 0 through 10 and then jump to 16 for showNotice, so tags 11 to 15 are not used
	/// by this class; ReadFrom uses the same numbers.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(code, 0);
		_os.Write(message, 1, true);
		_os.Write(hasConfig, 2);
		_os.Write(request, 3);
		_os.Write(config, 4);
		_os.Write(expireTime, 5);
		_os.Write(adLayoutMap, 6);
		_os.Write(adStatus, 7);
		_os.Write(permanentSlotConfig, 8);
		_os.Write(audioAd, 9);
		_os.Write(eventAd, 10);
		// showNotice, pushRemainTime, extra and activityConfig sit on tags 16 to 19. Renumbering
		// any of them would make data encoded with the old tags land in the wrong field or be
		// skipped.
		_os.Write(showNotice, 16);
		_os.Write(pushRemainTime, 17);
		_os.Write(extra, 18);
		_os.Write(activityConfig, 19);
	}

	/// <summary>
	/// Each Read passes the current property value as its fallback. Reading into a reused object
	/// therefore keeps stale values for any tag that is absent from the new data.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		code = _is.Read(code, 0, isRequire: false);
		message = _is.Read(message, 1, isRequire: false);
		hasConfig = _is.Read(hasConfig, 2, isRequire: false);
		request = _is.Read(request, 3, isRequire: false);
		config = _is.Read(config, 4, isRequire: false);
		expireTime = _is.Read(expireTime, 5, isRequire: false);
		adLayoutMap = _is.Read(adLayoutMap, 6, isRequire: false);
		adStatus = _is.Read(adStatus, 7, isRequire: false);
		permanentSlotConfig = _is.Read(permanentSlotConfig, 8, isRequire: false);
		audioAd = _is.Read(audioAd, 9, isRequire: false);
		eventAd = _is.Read(eventAd, 10, isRequire: false);
		showNotice = _is.Read(showNotice, 16, isRequire: false);
		pushRemainTime = _is.Read(pushRemainTime, 17, isRequire: false);
		extra = _is.Read(extra, 18, isRequire: false);
		activityConfig = _is.Read(activityConfig, 19, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(code, "code");
		jceDisplayer.Display(message, "message");
		jceDisplayer.Display(hasConfig, "hasConfig");
		jceDisplayer.Display(request, "request");
		jceDisplayer.Display(config, "config");
		jceDisplayer.Display(expireTime, "expireTime");
		jceDisplayer.Display(adLayoutMap, "adLayoutMap");
		jceDisplayer.Display(adStatus, "adStatus");
		jceDisplayer.Display(permanentSlotConfig, "permanentSlotConfig");
		jceDisplayer.Display(audioAd, "audioAd");
		jceDisplayer.Display(eventAd, "eventAd");
		jceDisplayer.Display(showNotice, "showNotice");
		jceDisplayer.Display(pushRemainTime, "pushRemainTime");
		jceDisplayer.Display(extra, "extra");
		jceDisplayer.Display(activityConfig, "activityConfig");
	}
}

public sealed class RewardAdConfigVo : JceStruct
{
	private long _presenterId;

	/// <summary>
	/// initShow and turnShow start true; the remaining numeric fields start at zero and the code
	/// strings start empty.
	/// </summary>
	private bool _initShow = true;

	private bool _turnShow = true;

	private int _interval;

	private int _maxDuration;

	/// <summary>
	/// slotCode, turnSlotCode and pushSlotCode each sit directly before an integer count field, on
	/// tags 7, 9 and 14.
	/// </summary>
	private string _slotCode = "";

	private int _slotCnt;

	private string _turnSlotCode = "";

	private int _turnSlotCnt;

	private int _initShowDelay;

	private int _configType;

	private int _position;

	private string _pushSlotCode = "";

	private int _pushSlotCnt;

	private int _closeButtonAppear;

	private int _videoMaxDuration;

	public long presenterId
	{
		get
		{
			return _presenterId;
		}
		set
		{
			_presenterId = value;
		}
	}

	/// <summary>
	/// layout has no initializer and stays null until it is set or read from tag 1.
	/// </summary>
	public AdLayout layout { get; set; }

	public bool initShow
	{
		get
		{
			return _initShow;
		}
		set
		{
			_initShow = value;
		}
	}

	public bool turnShow
	{
		get
		{
			return _turnShow;
		}
		set
		{
			_turnShow = value;
		}
	}

	public int interval
	{
		get
		{
			return _interval;
		}
		set
		{
			_interval = value;
		}
	}

	public int maxDuration
	{
		get
		{
			return _maxDuration;
		}
		set
		{
			_maxDuration = value;
		}
	}

	public string slotCode
	{
		get
		{
			return _slotCode;
		}
		set
		{
			_slotCode = value;
		}
	}

	public int slotCnt
	{
		get
		{
			return _slotCnt;
		}
		set
		{
			_slotCnt = value;
		}
	}

	public string turnSlotCode
	{
		get
		{
			return _turnSlotCode;
		}
		set
		{
			_turnSlotCode = value;
		}
	}

	public int turnSlotCnt
	{
		get
		{
			return _turnSlotCnt;
		}
		set
		{
			_turnSlotCnt = value;
		}
	}

	public int initShowDelay
	{
		get
		{
			return _initShowDelay;
		}
		set
		{
			_initShowDelay = value;
		}
	}

	public int configType
	{
		get
		{
			return _configType;
		}
		set
		{
			_configType = value;
		}
	}

	public int position
	{
		get
		{
			return _position;
		}
		set
		{
			_position = value;
		}
	}

	public string pushSlotCode
	{
		get
		{
			return _pushSlotCode;
		}
		set
		{
			_pushSlotCode = value;
		}
	}

	public int pushSlotCnt
	{
		get
		{
			return _pushSlotCnt;
		}
		set
		{
			_pushSlotCnt = value;
		}
	}

	public int closeButtonAppear
	{
		get
		{
			return _closeButtonAppear;
		}
		set
		{
			_closeButtonAppear = value;
		}
	}

	public int videoMaxDuration
	{
		get
		{
			return _videoMaxDuration;
		}
		set
		{
			_videoMaxDuration = value;
		}
	}

	public RewardAdConfigVo()
	{
	}

	/// <summary>
	/// Tags run without gaps from 0 through 16. videoMaxDuration uses tag 16, the same number as
	/// showNotice in RewardAdConfigRsp, without conflict because a nested Jce struct has its own
	/// tag space.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(presenterId, 0);
		_os.Write(layout, 1);
		_os.Write(initShow, 2);
		_os.Write(turnShow, 3);
		_os.Write(interval, 4);
		_os.Write(maxDuration, 5);
		_os.Write(slotCode, 6, true);
		_os.Write(slotCnt, 7);
		_os.Write(turnSlotCode, 8, true);
		_os.Write(turnSlotCnt, 9);
		_os.Write(initShowDelay, 10);
		_os.Write(configType, 11);
		_os.Write(position, 12);
		_os.Write(pushSlotCode, 13, true);
		_os.Write(pushSlotCnt, 14);
		_os.Write(closeButtonAppear, 15);
		_os.Write(videoMaxDuration, 16);
	}

	/// <summary>
	/// All seventeen reads are optional, and a missing tag leaves the initializer value. For
	/// example, input with none of these tags gives initShow true, interval 0 and slotCode empty.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		presenterId = _is.Read(presenterId, 0, isRequire: false);
		layout = _is.Read(layout, 1, isRequire: false);
		initShow = _is.Read(initShow, 2, isRequire: false);
		turnShow = _is.Read(turnShow, 3, isRequire: false);
		interval = _is.Read(interval, 4, isRequire: false);
		maxDuration = _is.Read(maxDuration, 5, isRequire: false);
		slotCode = _is.Read(slotCode, 6, isRequire: false);
		slotCnt = _is.Read(slotCnt, 7, isRequire: false);
		turnSlotCode = _is.Read(turnSlotCode, 8, isRequire: false);
		turnSlotCnt = _is.Read(turnSlotCnt, 9, isRequire: false);
		initShowDelay = _is.Read(initShowDelay, 10, isRequire: false);
		configType = _is.Read(configType, 11, isRequire: false);
		position = _is.Read(position, 12, isRequire: false);
		pushSlotCode = _is.Read(pushSlotCode, 13, isRequire: false);
		pushSlotCnt = _is.Read(pushSlotCnt, 14, isRequire: false);
		closeButtonAppear = _is.Read(closeButtonAppear, 15, isRequire: false);
		videoMaxDuration = _is.Read(videoMaxDuration, 16, isRequire: false);
	}

	/// <summary>
	/// Prints fields in tag order, each labelled with its property name.
	/// </summary>
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(presenterId, "presenterId");
		jceDisplayer.Display(layout, "layout");
		jceDisplayer.Display(initShow, "initShow");
		jceDisplayer.Display(turnShow, "turnShow");
		jceDisplayer.Display(interval, "interval");
		jceDisplayer.Display(maxDuration, "maxDuration");
		jceDisplayer.Display(slotCode, "slotCode");
		jceDisplayer.Display(slotCnt, "slotCnt");
		jceDisplayer.Display(turnSlotCode, "turnSlotCode");
		jceDisplayer.Display(turnSlotCnt, "turnSlotCnt");
		jceDisplayer.Display(initShowDelay, "initShowDelay");
		jceDisplayer.Display(configType, "configType");
		jceDisplayer.Display(position, "position");
		jceDisplayer.Display(pushSlotCode, "pushSlotCode");
		jceDisplayer.Display(pushSlotCnt, "pushSlotCnt");
		jceDisplayer.Display(closeButtonAppear, "closeButtonAppear");
		jceDisplayer.Display(videoMaxDuration, "videoMaxDuration");
	}
}
