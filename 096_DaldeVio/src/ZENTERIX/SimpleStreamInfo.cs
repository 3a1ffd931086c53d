/*
 * Holds the settings of one stream: names and URL parts for FLV, P2P and HLS, bit rates, integer
 * flags, IP lists, a list of MultiStreamInfo entries and extra string arguments. There are 26
 * properties in all, at Jce tags 0–25. WriteTo, ReadFrom and Display each go through the
 * properties in tag order, which is also declaration order. The four collections are
 * auto-properties with no initializer, while every other property is backed by a field that starts
 * at "" or 0.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SimpleStreamInfo : JceStruct
{
	/// <summary>
	/// The nine string fields start as "" and the twelve int fields as 0, so a new instance has a
	/// non-null value at every string tag.
	/// </summary>
	private string _sStreamName = "";

	private string _sFlvUrl = "";

	private string _sFlvUrlSuffix = "";

	private string _sFlvAntiCode = "";

	private int _iLineIndex = 0;

	private int _iIsP2PSupport = 0;

	private string _sP2pUrl = "";

	private string _sP2pUrlSuffix = "";

	private string _sP2pAntiCode = "";

	private int _iBitRate = 0;

	private int _iDefaultBitRate = 0;

	/// <summary>
	/// _lFreeFlag is the only long field and the only scalar field without an explicit initializer;
	/// it still starts at 0 by C# default.
	/// </summary>
	private long _lFreeFlag;

	private int _iIsHEVCSupport = 0;

	private int _iHashPolicy = 0;

	private string _sHlsUrl = "";

	private int _iMobileWifiDefaultBitRate = 0;

	private int _iEnableAutoBitRate = 0;

	private int _iPriorityRate = 0;

	private int _iCdnPolicyLevel = 0;

	private string _sCdnType = "";

	private int _iRcmdBitRate = 0;

	private int _iTemplate = 0;

	public string sStreamName
	{
		get
		{
			return _sStreamName;
		}
		set
		{
			_sStreamName = value;
		}
	}

	public string sFlvUrl
	{
		get
		{
			return _sFlvUrl;
		}
		set
		{
			_sFlvUrl = value;
		}
	}

	public string sFlvUrlSuffix
	{
		get
		{
			return _sFlvUrlSuffix;
		}
		set
		{
			_sFlvUrlSuffix = value;
		}
	}

	public string sFlvAntiCode
	{
		get
		{
			return _sFlvAntiCode;
		}
		set
		{
			_sFlvAntiCode = value;
		}
	}

	public int iLineIndex
	{
		get
		{
			return _iLineIndex;
		}
		set
		{
			_iLineIndex = value;
		}
	}

	/// <summary>
	/// vFlvIPList takes tag 5, between the FLV strings at tags 0–3 and iIsP2PSupport at tag 6, and
	/// stays null until it is assigned or read.
	/// </summary>
	public List<string> vFlvIPList { get; set; }

	public int iIsP2PSupport
	{
		get
		{
			return _iIsP2PSupport;
		}
		set
		{
			_iIsP2PSupport = value;
		}
	}

	public string sP2pUrl
	{
		get
		{
			return _sP2pUrl;
		}
		set
		{
			_sP2pUrl = value;
		}
	}

	public string sP2pUrlSuffix
	{
		get
		{
			return _sP2pUrlSuffix;
		}
		set
		{
			_sP2pUrlSuffix = value;
		}
	}

	public string sP2pAntiCode
	{
		get
		{
			return _sP2pAntiCode;
		}
		set
		{
			_sP2pAntiCode = value;
		}
	}

	/// <summary>
	/// vMultiStreamInfo holds a list of MultiStreamInfo objects at tag 10, placed between the P2P
	/// strings at tags 7–9 and iBitRate.
	/// </summary>
	public List<MultiStreamInfo> vMultiStreamInfo { get; set; }

	public int iBitRate
	{
		get
		{
			return _iBitRate;
		}
		set
		{
			_iBitRate = value;
		}
	}

	public int iDefaultBitRate
	{
		get
		{
			return _iDefaultBitRate;
		}
		set
		{
			_iDefaultBitRate = value;
		}
	}

	public long lFreeFlag
	{
		get
		{
			return _lFreeFlag;
		}
		set
		{
			_lFreeFlag = value;
		}
	}

	public int iIsHEVCSupport
	{
		get
		{
			return _iIsHEVCSupport;
		}
		set
		{
			_iIsHEVCSupport = value;
		}
	}

	public int iHashPolicy
	{
		get
		{
			return _iHashPolicy;
		}
		set
		{
			_iHashPolicy = value;
		}
	}

	/// <summary>
	/// The second string list, vP2pIPList, takes tag 16 and is kept apart from the P2P strings at
	/// tags 7–9.
	/// </summary>
	public List<string> vP2pIPList { get; set; }

	public string sHlsUrl
	{
		get
		{
			return _sHlsUrl;
		}
		set
		{
			_sHlsUrl = value;
		}
	}

	public int iMobileWifiDefaultBitRate
	{
		get
		{
			return _iMobileWifiDefaultBitRate;
		}
		set
		{
			_iMobileWifiDefaultBitRate = value;
		}
	}

	public int iEnableAutoBitRate
	{
		get
		{
			return _iEnableAutoBitRate;
		}
		set
		{
			_iEnableAutoBitRate = value;
		}
	}

	public int iPriorityRate
	{
		get
		{
			return _iPriorityRate;
		}
		set
		{
			_iPriorityRate = value;
		}
	}

	public int iCdnPolicyLevel
	{
		get
		{
			return _iCdnPolicyLevel;
		}
		set
		{
			_iCdnPolicyLevel = value;
		}
	}

	/// <summary>
	/// mpExtArgs is the only dictionary in this struct, a string-to-string map at tag 22.
	/// </summary>
	public Dictionary<string, string> mpExtArgs { get; set; }

	public string sCdnType
	{
		get
		{
			return _sCdnType;
		}
		set
		{
			_sCdnType = value;
		}
	}

	public int iRcmdBitRate
	{
		get
		{
			return _iRcmdBitRate;
		}
		set
		{
			_iRcmdBitRate = value;
		}
	}

	public int iTemplate
	{
		get
		{
			return _iTemplate;
		}
		set
		{
			_iTemplate = value;
		}
	}

	/// <summary>
	/// Tags run without gaps from 0 to 25. Every string is written with tag_require: true, while
	/// ints, the long and the collections use the plain overload. A new property needs tag 26 here
	/// and in ReadFrom so that the existing tags keep their meaning.
	/// </summary>
	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(sStreamName, 0, tag_require: true);
		_os.Write(sFlvUrl, 1, tag_require: true);
		_os.Write(sFlvUrlSuffix, 2, tag_require: true);
		_os.Write(sFlvAntiCode, 3, tag_require: true);
		_os.Write(iLineIndex, 4);
		_os.Write(vFlvIPList, 5);
		_os.Write(iIsP2PSupport, 6);
		_os.Write(sP2pUrl, 7, tag_require: true);
		_os.Write(sP2pUrlSuffix, 8, tag_require: true);
		_os.Write(sP2pAntiCode, 9, tag_require: true);
		// A list of objects goes through the same Write call as the string lists at tags 5 and 16.
		_os.Write(vMultiStreamInfo, 10);
		_os.Write(iBitRate, 11);
		_os.Write(iDefaultBitRate, 12);
		_os.Write(lFreeFlag, 13);
		_os.Write(iIsHEVCSupport, 14);
		_os.Write(iHashPolicy, 15);
		_os.Write(vP2pIPList, 16);
		_os.Write(sHlsUrl, 17, tag_require: true);
		_os.Write(iMobileWifiDefaultBitRate, 18);
		_os.Write(iEnableAutoBitRate, 19);
		_os.Write(iPriorityRate, 20);
		_os.Write(iCdnPolicyLevel, 21);
		_os.Write(mpExtArgs, 22);
		_os.Write(sCdnType, 23, tag_require: true);
		_os.Write(iRcmdBitRate, 24);
		_os.Write(iTemplate, 25);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// Every read passes the property's current value and required: false, and assigns the
		// result back to that property.
		sStreamName = _is.Read(sStreamName, 0, required: false);
		sFlvUrl = _is.Read(sFlvUrl, 1, required: false);
		sFlvUrlSuffix = _is.Read(sFlvUrlSuffix, 2, required: false);
		sFlvAntiCode = _is.Read(sFlvAntiCode, 3, required: false);
		iLineIndex = _is.Read(iLineIndex, 4, required: false);
		vFlvIPList = (List<string>)_is.Read(vFlvIPList, 5, required: false);
		iIsP2PSupport = _is.Read(iIsP2PSupport, 6, required: false);
		sP2pUrl = _is.Read(sP2pUrl, 7, required: false);
		sP2pUrlSuffix = _is.Read(sP2pUrlSuffix, 8, required: false);
		sP2pAntiCode = _is.Read(sP2pAntiCode, 9, required: false);
		// The cast has to name List<MultiStreamInfo> exactly, because a cast to any other list
		// type would throw at run time.
		vMultiStreamInfo = (List<MultiStreamInfo>)_is.Read(vMultiStreamInfo, 10, required: false);
		iBitRate = _is.Read(iBitRate, 11, required: false);
		iDefaultBitRate = _is.Read(iDefaultBitRate, 12, required: false);
		lFreeFlag = _is.Read(lFreeFlag, 13, required: false);
		iIsHEVCSupport = _is.Read(iIsHEVCSupport, 14, required: false);
		iHashPolicy = _is.Read(iHashPolicy, 15, required: false);
		vP2pIPList = (List<string>)_is.Read(vP2pIPList, 16, required: false);
		sHlsUrl = _is.Read(sHlsUrl, 17, required: false);
		iMobileWifiDefaultBitRate = _is.Read(iMobileWifiDefaultBitRate, 18, required: false);
		iEnableAutoBitRate = _is.Read(iEnableAutoBitRate, 19, required: false);
		iPriorityRate = _is.Read(iPriorityRate, 20, required: false);
		iCdnPolicyLevel = _is.Read(iCdnPolicyLevel, 21, required: false);
		// The map is cast back to Dictionary<string, string>, matching the type of mpExtArgs.
		mpExtArgs = (Dictionary<string, string>)_is.Read(mpExtArgs, 22, required: false);
		sCdnType = _is.Read(sCdnType, 23, required: false);
		iRcmdBitRate = _is.Read(iRcmdBitRate, 24, required: false);
		iTemplate = _is.Read(iTemplate, 25, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		// All 26 properties are printed in tag order, each under its own name as a literal label.
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(sStreamName, "sStreamName");
		jceDisplayer.Display(sFlvUrl, "sFlvUrl");
		jceDisplayer.Display(sFlvUrlSuffix, "sFlvUrlSuffix");
		jceDisplayer.Display(sFlvAntiCode, "sFlvAntiCode");
		jceDisplayer.Display(iLineIndex, "iLineIndex");
		jceDisplayer.Display(vFlvIPList, "vFlvIPList");
		jceDisplayer.Display(iIsP2PSupport, "iIsP2PSupport");
		jceDisplayer.Display(sP2pUrl, "sP2pUrl");
		jceDisplayer.Display(sP2pUrlSuffix, "sP2pUrlSuffix");
		jceDisplayer.Display(sP2pAntiCode, "sP2pAntiCode");
		jceDisplayer.Display(vMultiStreamInfo, "vMultiStreamInfo");
		jceDisplayer.Display(iBitRate, "iBitRate");
		jceDisplayer.Display(iDefaultBitRate, "iDefaultBitRate");
		jceDisplayer.Display(lFreeFlag, "lFreeFlag");
		jceDisplayer.Display(iIsHEVCSupport, "iIsHEVCSupport");
		jceDisplayer.Display(iHashPolicy, "iHashPolicy");
		jceDisplayer.Display(vP2pIPList, "vP2pIPList");
		jceDisplayer.Display(sHlsUrl, "sHlsUrl");
		jceDisplayer.Display(iMobileWifiDefaultBitRate, "iMobileWifiDefaultBitRate");
		jceDisplayer.Display(iEnableAutoBitRate, "iEnableAutoBitRate");
		jceDisplayer.Display(iPriorityRate, "iPriorityRate");
		jceDisplayer.Display(iCdnPolicyLevel, "iCdnPolicyLevel");
		jceDisplayer.Display(mpExtArgs, "mpExtArgs");
		jceDisplayer.Display(sCdnType, "sCdnType");
		jceDisplayer.Display(iRcmdBitRate, "iRcmdBitRate");
		jceDisplayer.Display(iTemplate, "iTemplate");
	}
}
