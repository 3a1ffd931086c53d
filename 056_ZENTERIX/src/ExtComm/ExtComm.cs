/*
 * Declares Jce-serializable structs that several calls share. ExtCommonRequest and
 * ExtCommonResponse form a common request and result pair, which an upload policy request and
 * response embed. The file also has HTTP-style request and response records with host, path,
 * method, headers, cookies and body, and records for API limits, content policy, endpoints, the
 * main extension record and its inspection window. Each struct keeps its fields as properties and
 * writes them to a JceOutputStream by numbered tag. It reads the same tags back from a
 * JceInputStream and prints them with JceDisplayer under their property names. Nested structs
 * travel through the parent's stream, with their own tags starting again at 0.
 */
using System.Collections.Generic;
using System.Text;
using ExtComm;
using Wup.Jce;

namespace ExtComm
{
	/// <summary>
	/// ExtCommonRequest
	/// </summary>
	public sealed class ExtCommonRequest : JceStruct
	{
		private string _componentTag = "";

		public string componentTag
		{
			get { return _componentTag; }
			set { _componentTag = value; }
		}

		/// <summary>
		/// Writes the single field at tag 0. Inside GetPicUploadPolicyReq, this whole struct sits
		/// under that request's tag 5.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(componentTag, 0, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			componentTag = _is.Read(componentTag, 0, false);
		}

		/// <summary>
		/// Appends each field under its property name at the given indent level, the same pattern
		/// every struct here follows.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(componentTag, "componentTag");
		}
	}
}

namespace ExtComm
{
	/// <summary>
	/// ExtCommonResponse
	/// </summary>
	public sealed class ExtCommonResponse : JceStruct
	{
		/// <summary>
		/// res is an int written at tag 0 before msg at tag 1. GetPicUploadPolicyResp carries this
		/// whole struct at its own tag 0.
		/// </summary>
		private int _res = 0;

		public int res
		{
			get { return _res; }
			set { _res = value; }
		}

		private string _msg = "";

		public string msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(res, 0);
			_os.Write(msg, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// On a new instance, a stream lacking tag 0 or 1 leaves res at 0 and msg empty,
			// because the current values serve as fallbacks.
			res = _is.Read(res, 0, false);
			msg = _is.Read(msg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(res, "res");
			_ds.Display(msg, "msg");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// GetPicUploadPolicyReq
	/// </summary>
	public sealed class GetPicUploadPolicyReq : JceStruct
	{
		/// <summary>
		/// tId, like request below, has no initializer and is null until set or read. The string
		/// and number fields start empty or at 0.
		/// </summary>
		public UserId tId { get; set; }

		private string _appId = "";

		public string appId
		{
			get { return _appId; }
			set { _appId = value; }
		}

		private string _extUuid = "";

		public string extUuid
		{
			get { return _extUuid; }
			set { _extUuid = value; }
		}

		private long _pid = 0L;

		public long pid
		{
			get { return _pid; }
			set { _pid = value; }
		}

		private int _roomId = 0;

		public int roomId
		{
			get { return _roomId; }
			set { _roomId = value; }
		}

		public ExtCommonRequest request { get; set; }

		/// <summary>
		/// Tags run 0 to 5 with request last. pid goes out as a long and roomId as an int, and
		/// ReadFrom reads each back into the same type at the same tag.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(appId, 1, false);
			_os.Write(extUuid, 2, false);
			_os.Write(pid, 3);
			_os.Write(roomId, 4);
			_os.Write(request, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each struct-typed Read receives the current property and returns an object that is
			// cast back. Strings and numbers come back typed through their matching overloads.
			tId = (UserId) _is.Read(tId, 0, false);
			appId = _is.Read(appId, 1, false);
			extUuid = _is.Read(extUuid, 2, false);
			pid = _is.Read(pid, 3, false);
			roomId = _is.Read(roomId, 4, false);
			request = (ExtCommonRequest) _is.Read(request, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(appId, "appId");
			_ds.Display(extUuid, "extUuid");
			_ds.Display(pid, "pid");
			_ds.Display(roomId, "roomId");
			_ds.Display(request, "request");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// GetPicUploadPolicyResp
	/// </summary>
	public sealed class GetPicUploadPolicyResp : JceStruct
	{
		/// <summary>
		/// response heads the struct at tag 0, so the shared result code and message come before
		/// the upload fields at tags 1 to 7.
		/// </summary>
		public ExtCommonResponse response { get; set; }

		private string _accessId = "";

		public string accessId
		{
			get { return _accessId; }
			set { _accessId = value; }
		}

		private string _uploadHost = "";

		public string uploadHost
		{
			get { return _uploadHost; }
			set { _uploadHost = value; }
		}

		private string _policy = "";

		public string policy
		{
			get { return _policy; }
			set { _policy = value; }
		}

		private string _signature = "";

		public string signature
		{
			get { return _signature; }
			set { _signature = value; }
		}

		private long _expireTime = 0L;

		public long expireTime
		{
			get { return _expireTime; }
			set { _expireTime = value; }
		}

		private string _callback = "";

		public string callback
		{
			get { return _callback; }
			set { _callback = value; }
		}

		private string _uploadDir = "";

		public string uploadDir
		{
			get { return _uploadDir; }
			set { _uploadDir = value; }
		}

		/// <summary>
		/// Tag 5 carries expireTime as a long. Every string field uses the three-argument Write,
		/// while the number and the nested struct use the two-argument one.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(response, 0);
			_os.Write(accessId, 1, false);
			_os.Write(uploadHost, 2, false);
			_os.Write(policy, 3, false);
			_os.Write(signature, 4, false);
			_os.Write(expireTime, 5);
			_os.Write(callback, 6, false);
			_os.Write(uploadDir, 7, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Reads all eight tags in the order they were written. A missing tag keeps the field's
			// current value because that value is passed as the fallback with the required flag
			// false.
			response = (ExtCommonResponse) _is.Read(response, 0, false);
			accessId = _is.Read(accessId, 1, false);
			uploadHost = _is.Read(uploadHost, 2, false);
			policy = _is.Read(policy, 3, false);
			signature = _is.Read(signature, 4, false);
			expireTime = _is.Read(expireTime, 5, false);
			callback = _is.Read(callback, 6, false);
			uploadDir = _is.Read(uploadDir, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(response, "response");
			_ds.Display(accessId, "accessId");
			_ds.Display(uploadHost, "uploadHost");
			_ds.Display(policy, "policy");
			_ds.Display(signature, "signature");
			_ds.Display(expireTime, "expireTime");
			_ds.Display(callback, "callback");
			_ds.Display(uploadDir, "uploadDir");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// EbsRequest
	/// </summary>
	public sealed class EbsRequest : JceStruct
	{
		/// <summary>
		/// header, param and cookies have no initializer and are null on a new instance. Each maps
		/// string keys to string values.
		/// </summary>
		public Dictionary<string, string> header { get; set; }

		private string _host = "";

		public string host
		{
			get { return _host; }
			set { _host = value; }
		}

		private int _port = 0;

		public int port
		{
			get { return _port; }
			set { _port = value; }
		}

		private string _path = "";

		public string path
		{
			get { return _path; }
			set { _path = value; }
		}

		private string _httpMethod = "";

		public string httpMethod
		{
			get { return _httpMethod; }
			set { _httpMethod = value; }
		}

		public Dictionary<string, string> param { get; set; }

		public Dictionary<string, string> cookies { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// Tags 0 to 6 hold the header map, then host, port, path and method, then param and
			// cookies. A reader must use the same tag for each map, or the maps swap.
			_os.Write(header, 0);
			_os.Write(host, 1, false);
			_os.Write(port, 2);
			_os.Write(path, 3, false);
			_os.Write(httpMethod, 4, false);
			_os.Write(param, 5);
			_os.Write(cookies, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Maps come back as object and are cast to Dictionary<string, string>, with the
			// existing map, possibly null, passed as the fallback.
			header = (Dictionary<string, string>) _is.Read(header, 0, false);
			host = _is.Read(host, 1, false);
			port = _is.Read(port, 2, false);
			path = _is.Read(path, 3, false);
			httpMethod = _is.Read(httpMethod, 4, false);
			param = (Dictionary<string, string>) _is.Read(param, 5, false);
			cookies = (Dictionary<string, string>) _is.Read(cookies, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(header, "header");
			_ds.Display(host, "host");
			_ds.Display(port, "port");
			_ds.Display(path, "path");
			_ds.Display(httpMethod, "httpMethod");
			_ds.Display(param, "param");
			_ds.Display(cookies, "cookies");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// EbsRequestV2
	/// </summary>
	public sealed class EbsRequestV2 : JceStruct
	{
		/// <summary>
		/// Keeps the header map at tag 0 like EbsRequest, but uses one url at tag 1 instead of
		/// host, port, path, param and cookies, and adds a body string at tag 3. Tags 1 to 3
		/// therefore carry different fields and types in the two structs.
		/// </summary>
		public Dictionary<string, string> header { get; set; }

		private string _url = "";

		public string url
		{
			get { return _url; }
			set { _url = value; }
		}

		private string _httpMethod = "";

		public string httpMethod
		{
			get { return _httpMethod; }
			set { _httpMethod = value; }
		}

		private string _bodyString = "";

		public string bodyString
		{
			get { return _bodyString; }
			set { _bodyString = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(header, 0);
			_os.Write(url, 1, false);
			_os.Write(httpMethod, 2, false);
			_os.Write(bodyString, 3, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			header = (Dictionary<string, string>) _is.Read(header, 0, false);
			url = _is.Read(url, 1, false);
			httpMethod = _is.Read(httpMethod, 2, false);
			bodyString = _is.Read(bodyString, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(header, "header");
			_ds.Display(url, "url");
			_ds.Display(httpMethod, "httpMethod");
			_ds.Display(bodyString, "bodyString");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// EbsResponse
	/// </summary>
	public sealed class EbsResponse : JceStruct
	{
		/// <summary>
		/// statusCode is held as a string rather than a number, entity at tag 2 carries the body
		/// text, and header is null until assigned or read.
		/// </summary>
		public Dictionary<string, string> header { get; set; }

		private string _statusCode = "";

		public string statusCode
		{
			get { return _statusCode; }
			set { _statusCode = value; }
		}

		private string _entity = "";

		public string entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(header, 0);
			_os.Write(statusCode, 1, false);
			_os.Write(entity, 2, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			header = (Dictionary<string, string>) _is.Read(header, 0, false);
			statusCode = _is.Read(statusCode, 1, false);
			entity = _is.Read(entity, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(header, "header");
			_ds.Display(statusCode, "statusCode");
			_ds.Display(entity, "entity");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// ExtAPIAuthority
	/// </summary>
	public sealed class ExtAPIAuthority : JceStruct
	{
		/// <summary>
		/// Apart from apiName at tag 0, the five settings are ints written at tags 1 to 5, and all
		/// start at 0 on a new instance.
		/// </summary>
		private string _apiName = "";

		public string apiName
		{
			get { return _apiName; }
			set { _apiName = value; }
		}

		private int _usable = 0;

		public int usable
		{
			get { return _usable; }
			set { _usable = value; }
		}

		private int _handleTerminal = 0;

		public int handleTerminal
		{
			get { return _handleTerminal; }
			set { _handleTerminal = value; }
		}

		private int _maxRequest = 0;

		public int maxRequest
		{
			get { return _maxRequest; }
			set { _maxRequest = value; }
		}

		private int _frequencySecond = 0;

		public int frequencySecond
		{
			get { return _frequencySecond; }
			set { _frequencySecond = value; }
		}

		private int _maxPackageSize = 0;

		public int maxPackageSize
		{
			get { return _maxPackageSize; }
			set { _maxPackageSize = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(apiName, 0, false);
			_os.Write(usable, 1);
			_os.Write(handleTerminal, 2);
			_os.Write(maxRequest, 3);
			_os.Write(frequencySecond, 4);
			_os.Write(maxPackageSize, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			apiName = _is.Read(apiName, 0, false);
			usable = _is.Read(usable, 1, false);
			handleTerminal = _is.Read(handleTerminal, 2, false);
			maxRequest = _is.Read(maxRequest, 3, false);
			frequencySecond = _is.Read(frequencySecond, 4, false);
			maxPackageSize = _is.Read(maxPackageSize, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(apiName, "apiName");
			_ds.Display(usable, "usable");
			_ds.Display(handleTerminal, "handleTerminal");
			_ds.Display(maxRequest, "maxRequest");
			_ds.Display(frequencySecond, "frequencySecond");
			_ds.Display(maxPackageSize, "maxPackageSize");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// ExtAppCspPolicy
	/// </summary>
	public sealed class ExtAppCspPolicy : JceStruct
	{
		/// <summary>
		/// hostLevel is an int at tag 0 and imageHostWl a string at tag 1. ExtMain embeds this
		/// whole struct at its tag 10.
		/// </summary>
		private int _hostLevel = 0;

		public int hostLevel
		{
			get { return _hostLevel; }
			set { _hostLevel = value; }
		}

		private string _imageHostWl = "";

		public string imageHostWl
		{
			get { return _imageHostWl; }
			set { _imageHostWl = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(hostLevel, 0);
			_os.Write(imageHostWl, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			hostLevel = _is.Read(hostLevel, 0, false);
			imageHostWl = _is.Read(imageHostWl, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(hostLevel, "hostLevel");
			_ds.Display(imageHostWl, "imageHostWl");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// ExtComEndpoint
	/// </summary>
	public sealed class ExtComEndpoint : JceStruct
	{
		/// <summary>
		/// typeAuthority is the only struct-typed field and comes last, at tag 7, starting as null.
		/// extEndpointId and extUserType are ints that start at 0.
		/// </summary>
		private int _extEndpointId = 0;

		public int extEndpointId
		{
			get { return _extEndpointId; }
			set { _extEndpointId = value; }
		}

		private string _endpointType = "";

		public string endpointType
		{
			get { return _endpointType; }
			set { _endpointType = value; }
		}

		private string _extType = "";

		public string extType
		{
			get { return _extType; }
			set { _extType = value; }
		}

		private int _extUserType = 0;

		public int extUserType
		{
			get { return _extUserType; }
			set { _extUserType = value; }
		}

		private string _extViewerPath = "";

		public string extViewerPath
		{
			get { return _extViewerPath; }
			set { _extViewerPath = value; }
		}

		private string _extAnchorViewerPath = "";

		public string extAnchorViewerPath
		{
			get { return _extAnchorViewerPath; }
			set { _extAnchorViewerPath = value; }
		}

		private string _extConfig = "";

		public string extConfig
		{
			get { return _extConfig; }
			set { _extConfig = value; }
		}

		public ExtTypeAuthority typeAuthority { get; set; }

		/// <summary>
		/// Tags run 0 to 7 in declaration order. The same numbers appear in ReadFrom, and the
		/// Display labels follow the property names.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(extEndpointId, 0);
			_os.Write(endpointType, 1, false);
			_os.Write(extType, 2, false);
			_os.Write(extUserType, 3);
			_os.Write(extViewerPath, 4, false);
			_os.Write(extAnchorViewerPath, 5, false);
			_os.Write(extConfig, 6, false);
			_os.Write(typeAuthority, 7);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			extEndpointId = _is.Read(extEndpointId, 0, false);
			endpointType = _is.Read(endpointType, 1, false);
			extType = _is.Read(extType, 2, false);
			extUserType = _is.Read(extUserType, 3, false);
			extViewerPath = _is.Read(extViewerPath, 4, false);
			extAnchorViewerPath = _is.Read(extAnchorViewerPath, 5, false);
			extConfig = _is.Read(extConfig, 6, false);
			typeAuthority = (ExtTypeAuthority) _is.Read(typeAuthority, 7, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(extEndpointId, "extEndpointId");
			_ds.Display(endpointType, "endpointType");
			_ds.Display(extType, "extType");
			_ds.Display(extUserType, "extUserType");
			_ds.Display(extViewerPath, "extViewerPath");
			_ds.Display(extAnchorViewerPath, "extAnchorViewerPath");
			_ds.Display(extConfig, "extConfig");
			_ds.Display(typeAuthority, "typeAuthority");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// ExtMain
	/// </summary>
	public sealed class ExtMain : JceStruct
	{
		private string _extUuid = "";

		public string extUuid
		{
			get { return _extUuid; }
			set { _extUuid = value; }
		}

		private string _extName = "";

		public string extName
		{
			get { return _extName; }
			set { _extName = value; }
		}

		private string _extFrontDomain = "";

		public string extFrontDomain
		{
			get { return _extFrontDomain; }
			set { _extFrontDomain = value; }
		}

		/// <summary>
		/// extVersionId is a long at tag 3 and extVersion a separate string at tag 4.
		/// extVersionDetail at tag 7 adds a third, struct-typed field.
		/// </summary>
		private long _extVersionId = 0L;

		public long extVersionId
		{
			get { return _extVersionId; }
			set { _extVersionId = value; }
		}

		private string _extVersion = "";

		public string extVersion
		{
			get { return _extVersion; }
			set { _extVersion = value; }
		}

		private int _extVersionType = 0;

		public int extVersionType
		{
			get { return _extVersionType; }
			set { _extVersionType = value; }
		}

		private string _authorAppId = "";

		public string authorAppId
		{
			get { return _authorAppId; }
			set { _authorAppId = value; }
		}

		public ExtVersion extVersionDetail { get; set; }

		private int _extStatus = 0;

		public int extStatus
		{
			get { return _extStatus; }
			set { _extStatus = value; }
		}

		public ExtMainInspection inspection { get; set; }

		public ExtAppCspPolicy extAppCspPolicy { get; set; }

		/// <summary>
		/// Eleven tags, 0 to 10, mix eight scalar fields with three nested structs at tags 7, 9 and
		/// 10. Each nested struct is serialized through this stream with its own tags.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(extUuid, 0, false);
			_os.Write(extName, 1, false);
			_os.Write(extFrontDomain, 2, false);
			_os.Write(extVersionId, 3);
			_os.Write(extVersion, 4, false);
			_os.Write(extVersionType, 5);
			_os.Write(authorAppId, 6, false);
			_os.Write(extVersionDetail, 7);
			_os.Write(extStatus, 8);
			_os.Write(inspection, 9);
			_os.Write(extAppCspPolicy, 10);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			extUuid = _is.Read(extUuid, 0, false);
			extName = _is.Read(extName, 1, false);
			extFrontDomain = _is.Read(extFrontDomain, 2, false);
			extVersionId = _is.Read(extVersionId, 3, false);
			extVersion = _is.Read(extVersion, 4, false);
			extVersionType = _is.Read(extVersionType, 5, false);
			authorAppId = _is.Read(authorAppId, 6, false);
			// The three nested reads cast back to ExtVersion, ExtMainInspection and
			// ExtAppCspPolicy. Each property is null on a new instance until this read or a setter
			// fills it.
			extVersionDetail = (ExtVersion) _is.Read(extVersionDetail, 7, false);
			extStatus = _is.Read(extStatus, 8, false);
			inspection = (ExtMainInspection) _is.Read(inspection, 9, false);
			extAppCspPolicy = (ExtAppCspPolicy) _is.Read(extAppCspPolicy, 10, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(extUuid, "extUuid");
			_ds.Display(extName, "extName");
			_ds.Display(extFrontDomain, "extFrontDomain");
			_ds.Display(extVersionId, "extVersionId");
			_ds.Display(extVersion, "extVersion");
			_ds.Display(extVersionType, "extVersionType");
			_ds.Display(authorAppId, "authorAppId");
			_ds.Display(extVersionDetail, "extVersionDetail");
			_ds.Display(extStatus, "extStatus");
			_ds.Display(inspection, "inspection");
			_ds.Display(extAppCspPolicy, "extAppCspPolicy");
		}
	}
}

namespace ZENTERIX
{
	/// <summary>
	/// ExtMainInspection
	/// </summary>
	public sealed class ExtMainInspection : JceStruct
	{
		/// <summary>
		/// iStartTime and iEndTime are ints at tags 0 and 1, written before the string sMsg at tag
		/// 2.
		/// </summary>
		private int _iStartTime = 0;

		public int iStartTime
		{
			get { return _iStartTime; }
			set { _iStartTime = value; }
		}

		private int _iEndTime = 0;

		public int iEndTime
		{
			get { return _iEndTime; }
			set { _iEndTime = value; }
		}

		private string _sMsg = "";

		public string sMsg
		{
			get { return _sMsg; }
			set { _sMsg = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// ExtMain places this struct at its own tag 9, so tags 0, 1 and 2 here only need to be
			// unique within ExtMainInspection.
			_os.Write(iStartTime, 0);
			_os.Write(iEndTime, 1);
			_os.Write(sMsg, 2, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// As elsewhere, the current values are the fallbacks, so a new instance missing these
			// tags keeps 0, 0 and an empty string.
			iStartTime = _is.Read(iStartTime, 0, false);
			iEndTime = _is.Read(iEndTime, 1, false);
			sMsg = _is.Read(sMsg, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iStartTime, "iStartTime");
			_ds.Display(iEndTime, "iEndTime");
			_ds.Display(sMsg, "sMsg");
		}
	}
}
