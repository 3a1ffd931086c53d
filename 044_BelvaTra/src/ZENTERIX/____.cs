/*
 * Defines message structs that are serialized with the Wup.Jce library: metric records and their
 * statistics, an HttpDNS query, and WebSocket launch, connect, command, push, group-registration
 * and channel enter/exit messages. Every class derives from JceStruct and overrides the same three
 * methods. WriteTo emits each property under a fixed numeric tag, ReadFrom reads those tags back
 * into the properties, and Display prints each property with its name. Structs nest inside one
 * another: StatsSet sits inside Metric, MetricDetail inside MetricDetailSet, and WSDeviceInfo
 * inside WSLaunchReq, and each nested struct writes its own tags inside the outer one.
 */
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX{
	/// <summary>
	///自定义指标（对HermesSDK中Metric的抽象）
	/// </summary>
	public sealed class Metric : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Leaves every property at its initializer: the strings sMetricName and sExtDesc at the
		/// empty string, the numbers at zero, and vDimension, tStatsSet and vExLog at null until a
		/// caller assigns them.
		/// </summary>
		public Metric()
		{
		}
		/// <summary>
		/// Name of the metric, written and read under tag 0. It is the only tag in this struct that
		/// ReadFrom reads with the true flag.
		/// </summary>
		public string sMetricName
		{
			get {return _sMetricName;}
			set {_sMetricName = value;}
		}
		private string _sMetricName="";
		/// <summary>
		/// List of Dimension structs under tag 1. The same element type is reused for vExLog under
		/// tag 9, so the two lists are told apart only by their tags.
		/// </summary>
		public List<ZENTERIX.Dimension> vDimension
		{
			get;
			set;
		}
		/// <summary>
		/// A 64-bit value under tag 2. The code sets no unit or epoch for it.
		/// </summary>
		public long iTS
		{
			get {return _iTS;}
			set {_iTS = value;}
		}
		private long _iTS;
		public int iSuccess
		{
			get {return _iSuccess;}
			set {_iSuccess = value;}
		}
		private int _iSuccess;
		public int iRetCode
		{
			get {return _iRetCode;}
			set {_iRetCode = value;}
		}
		private int _iRetCode;
		public double fValue
		{
			get {return _fValue;}
			set {_fValue = value;}
		}
		private double _fValue;
		/// <summary>
		/// Stored as a plain int auto-property rather than an enum, so any integer survives a write
		/// and read round trip without being checked here.
		/// </summary>
		public int eUnit
		{
			get;
			set;
		}
		/// <summary>
		/// A nested StatsSet under tag 7. Its own WriteTo and ReadFrom handle tags 0 to 3 inside
		/// this tag.
		/// </summary>
		public ZENTERIX.StatsSet tStatsSet
		{
			get;
			set;
		}
		public string sExtDesc
		{
			get {return _sExtDesc;}
			set {_sExtDesc = value;}
		}
		private string _sExtDesc="";
		public List<ZENTERIX.Dimension> vExLog
		{
			get;
			set;
		}
		#region Serialization
		/// <summary>
		/// Writes the properties in ascending tag order from 0 to 9. The tag numbers, not the
		/// property names, identify fields in the encoded data, so renumbering or reusing a tag
		/// breaks agreement with ReadFrom and with any peer built from the same layout. The string
		/// tags 0 and 8 pass an extra true argument to Write.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sMetricName , 0, true);
			_os.Write(this.vDimension , 1);
			_os.Write(this.iTS , 2);
			_os.Write(this.iSuccess , 3);
			_os.Write(this.iRetCode , 4);
			_os.Write(this.fValue , 5);
			_os.Write(this.eUnit , 6);
			_os.Write(this.tStatsSet , 7);
			_os.Write(this.sExtDesc , 8, true);
			_os.Write(this.vExLog , 9);
		}
		/// <summary>
		/// Reads the same tags that WriteTo uses. Each call passes in the property's current value
		/// along with its tag and assigns the result back to the property. Lists and nested structs
		/// go through the generic Read&lt;T&gt; with an explicit cast. Only tag 0 passes true as
		/// the last argument.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMetricName = _is.Read(this.sMetricName , 0, true);
			this.vDimension = (List<ZENTERIX.Dimension>)_is.Read<List<ZENTERIX.Dimension>>(this.vDimension  , 1, false);
			this.iTS = _is.Read(this.iTS , 2, false);
			this.iSuccess = _is.Read(this.iSuccess , 3, false);
			this.iRetCode = _is.Read(this.iRetCode , 4, false);
			this.fValue = _is.Read(this.fValue , 5, false);
			this.eUnit = _is.Read(this.eUnit , 6, false);
			this.tStatsSet = (ZENTERIX.StatsSet)_is.Read<ZENTERIX.StatsSet>(this.tStatsSet  , 7, false);
			this.sExtDesc = _is.Read(this.sExtDesc , 8, false);
			this.vExLog = (List<ZENTERIX.Dimension>)_is.Read<List<ZENTERIX.Dimension>>(this.vExLog  , 9, false);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Appends each property to the StringBuilder through a JceDisplayer at the given indent
		/// level, labelled with its name and in tag order. Lists and nested structs are handed to
		/// the displayer unchanged.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sMetricName, "sMetricName");
			_ds.Display(this.vDimension, "vDimension");
			_ds.Display(this.iTS, "iTS");
			_ds.Display(this.iSuccess, "iSuccess");
			_ds.Display(this.iRetCode, "iRetCode");
			_ds.Display(this.fValue, "fValue");
			_ds.Display(this.eUnit, "eUnit");
			_ds.Display(this.tStatsSet, "tStatsSet");
			_ds.Display(this.sExtDesc, "sExtDesc");
			_ds.Display(this.vExLog, "vExLog");
		}
		#endregion


	};	/// <summary>
	///指标详情，对应SDK中的MetricDetail
	/// </summary>
	public sealed class MetricDetail : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Similar to Metric but with a shorter tag layout: name at 0, iTS at 1, dimensions at 2,
		/// vFiled at 3 and vExLog at 4. Because the tag numbers differ from Metric's, the two
		/// encodings are not interchangeable.
		/// </summary>
		public MetricDetail()
		{
		}
		public string sMetricName
		{
			get {return _sMetricName;}
			set {_sMetricName = value;}
		}
		private string _sMetricName="";
		public long iTS
		{
			get {return _iTS;}
			set {_iTS = value;}
		}
		private long _iTS;
		public List<ZENTERIX.Dimension> vDimension
		{
			get;
			set;
		}
		/// <summary>
		/// List of Field structs under tag 3. The name appears as the label in Display, so renaming
		/// the property changes that label but not the tag.
		/// </summary>
		public List<ZENTERIX.Field> vFiled
		{
			get;
			set;
		}
		public List<ZENTERIX.Dimension> vExLog
		{
			get;
			set;
		}
		#region Serialization
		/// <summary>
		/// Tag 0 is a string and gets the extra true argument. The long value and the three lists
		/// do not.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sMetricName , 0, true);
			_os.Write(this.iTS , 1);
			_os.Write(this.vDimension , 2);
			_os.Write(this.vFiled , 3);
			_os.Write(this.vExLog , 4);
		}
		/// <summary>
		/// Mirrors WriteTo tag for tag. Only the name at tag 0 is read with true.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sMetricName = _is.Read(this.sMetricName , 0, true);
			this.iTS = _is.Read(this.iTS , 1, false);
			this.vDimension = (List<ZENTERIX.Dimension>)_is.Read<List<ZENTERIX.Dimension>>(this.vDimension  , 2, false);
			this.vFiled = (List<ZENTERIX.Field>)_is.Read<List<ZENTERIX.Field>>(this.vFiled  , 3, false);
			this.vExLog = (List<ZENTERIX.Dimension>)_is.Read<List<ZENTERIX.Dimension>>(this.vExLog  , 4, false);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Prints the five properties in the same order as their tags.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sMetricName, "sMetricName");
			_ds.Display(this.iTS, "iTS");
			_ds.Display(this.vDimension, "vDimension");
			_ds.Display(this.vFiled, "vFiled");
			_ds.Display(this.vExLog, "vExLog");
		}
		#endregion


	};	/// <summary>
	///指标上报时的集合对象
	/// </summary>
	public sealed class MetricDetailSet : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Pairs a UserId with a list of MetricDetail records. Both properties start as null.
		/// </summary>
		public MetricDetailSet()
		{
		}
		public ZENTERIX.UserId tId
		{
			get;
			set;
		}
		public List<ZENTERIX.MetricDetail> vMetricDetail
		{
			get;
			set;
		}
		#region Serialization
		/// <summary>
		/// The nested UserId and the list are written without the extra argument that string tags
		/// receive elsewhere in this file.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.tId , 0);
			_os.Write(this.vMetricDetail , 1);
		}
		/// <summary>
		/// The only struct here in which every ReadFrom call passes true: tId at tag 0 and
		/// vMetricDetail at tag 1.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.tId = (ZENTERIX.UserId)_is.Read<ZENTERIX.UserId>(this.tId  , 0, true);
			this.vMetricDetail = (List<ZENTERIX.MetricDetail>)_is.Read<List<ZENTERIX.MetricDetail>>(this.vMetricDetail  , 1, true);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Prints the id and then the detail list, which the displayer expands at the given level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.vMetricDetail, "vMetricDetail");
		}
		#endregion


	};	/// <summary>
	///更新HttpDNS请求
	/// </summary>
	public sealed class QueryHttpDnsReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Request fields at tags 0 to 4: a uid, a user-agent string, the list of domains, an app
		/// source string and a client IP string.
		/// </summary>
		public QueryHttpDnsReq()
		{
		}
		public long lUid
		{
			get {return _lUid;}
			set {_lUid = value;}
		}
		private long _lUid;
		public string sUA
		{
			get {return _sUA;}
			set {_sUA = value;}
		}
		private string _sUA="";
		/// <summary>
		/// List of domain strings under tag 2. It starts as null, while the string properties start
		/// as the empty string.
		/// </summary>
		public List<string> vDomain
		{
			get;
			set;
		}
		public string sAppSrc
		{
			get {return _sAppSrc;}
			set {_sAppSrc = value;}
		}
		private string _sAppSrc="";
		public string sClientIp
		{
			get {return _sClientIp;}
			set {_sClientIp = value;}
		}
		private string _sClientIp="";
		#region Serialization
		/// <summary>
		/// The three string tags (1, 3 and 4) get the extra true argument. The uid and the domain
		/// list do not.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid , 0);
			_os.Write(this.sUA , 1, true);
			_os.Write(this.vDomain , 2);
			_os.Write(this.sAppSrc , 3, true);
			_os.Write(this.sClientIp , 4, true);
		}
		/// <summary>
		/// Every tag is read with false, including the strings that WriteTo marks with true.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid , 0, false);
			this.sUA = _is.Read(this.sUA , 1, false);
			this.vDomain = (List<string>)_is.Read<List<string>>(this.vDomain  , 2, false);
			this.sAppSrc = _is.Read(this.sAppSrc , 3, false);
			this.sClientIp = _is.Read(this.sClientIp , 4, false);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Prints the five properties in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(this.vDomain, "vDomain");
			_ds.Display(this.sAppSrc, "sAppSrc");
			_ds.Display(this.sClientIp, "sClientIp");
		}
		#endregion


	};	/// <summary>
	///统计结果集（对HermesSDK中的StatsSet的抽象）
	/// </summary>
	public sealed class StatsSet : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Carries four aggregate numbers without computing them. For samples 2, 4 and 6, a caller
		/// would set fSum to 12, fMaxValue to 6, fMinValue to 2 and lSampleCnt to 3, and this
		/// struct only stores and serializes those values.
		/// </summary>
		public StatsSet()
		{
		}
		public double fSum
		{
			get {return _fSum;}
			set {_fSum = value;}
		}
		private double _fSum;
		public double fMaxValue
		{
			get {return _fMaxValue;}
			set {_fMaxValue = value;}
		}
		private double _fMaxValue;
		public double fMinValue
		{
			get {return _fMinValue;}
			set {_fMinValue = value;}
		}
		private double _fMinValue;
		public long lSampleCnt
		{
			get {return _lSampleCnt;}
			set {_lSampleCnt = value;}
		}
		private long _lSampleCnt;
		#region Serialization
		/// <summary>
		/// Only numeric tags from 0 to 3, so no call here passes the extra argument.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.fSum , 0);
			_os.Write(this.fMaxValue , 1);
			_os.Write(this.fMinValue , 2);
			_os.Write(this.lSampleCnt , 3);
		}
		/// <summary>
		/// Reads the four numbers back under the same tags, each with the false flag.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.fSum = _is.Read(this.fSum , 0, false);
			this.fMaxValue = _is.Read(this.fMaxValue , 1, false);
			this.fMinValue = _is.Read(this.fMinValue , 2, false);
			this.lSampleCnt = _is.Read(this.lSampleCnt , 3, false);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Prints the sum, maximum, minimum and count in tag order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.fSum, "fSum");
			_ds.Display(this.fMaxValue, "fMaxValue");
			_ds.Display(this.fMinValue, "fMinValue");
			_ds.Display(this.lSampleCnt, "lSampleCnt");
		}
		#endregion


	};	/// <summary>
	///WebSocket传输结构对象
	/// </summary>
	public sealed class WebSocketCommand : Wup.Jce.JceStruct
	{
		/// <summary>
		/// An envelope holding a command type, payload bytes, request id, traceId, encryption type,
		/// time and an MD5 string. Nothing in this class computes or checks sMD5 or applies
		/// iEncryptType; it only carries them.
		/// </summary>
		public WebSocketCommand()
		{
		}
		public int iCmdType
		{
			get {return _iCmdType;}
			set {_iCmdType = value;}
		}
		private int _iCmdType;
		/// <summary>
		/// The payload is held as List&lt;byte&gt; rather than byte[], so a byte array must be
		/// converted to and from the list when filling or reading this field.
		/// </summary>
		public List<byte> vData
		{
			get;
			set;
		}
		public long lRequestId
		{
			get {return _lRequestId;}
			set {_lRequestId = value;}
		}
		private long _lRequestId;
		public string traceId
		{
			get {return _traceId;}
			set {_traceId = value;}
		}
		private string _traceId="";
		public int iEncryptType
		{
			get {return _iEncryptType;}
			set {_iEncryptType = value;}
		}
		private int _iEncryptType;
		public long lTime
		{
			get {return _lTime;}
			set {_lTime = value;}
		}
		private long _lTime;
		public string sMD5
		{
			get {return _sMD5;}
			set {_sMD5 = value;}
		}
		private string _sMD5="";
		#region Serialization
		/// <summary>
		/// The string tags 3 and 6 get the extra true argument. The command type, payload list,
		/// request id, encryption type and time do not.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.iCmdType , 0);
			_os.Write(this.vData , 1);
			_os.Write(this.lRequestId , 2);
			_os.Write(this.traceId , 3, true);
			_os.Write(this.iEncryptType , 4);
			_os.Write(this.lTime , 5);
			_os.Write(this.sMD5 , 6, true);
		}
		/// <summary>
		/// Reads all seven tags with false, in the same order that WriteTo writes them.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.iCmdType = _is.Read(this.iCmdType , 0, false);
			this.vData = (List<byte>)_is.Read<List<byte>>(this.vData  , 1, false);
			this.lRequestId = _is.Read(this.lRequestId , 2, false);
			this.traceId = _is.Read(this.traceId , 3, false);
			this.iEncryptType = _is.Read(this.iEncryptType , 4, false);
			this.lTime = _is.Read(this.lTime , 5, false);
			this.sMD5 = _is.Read(this.sMD5 , 6, false);
		}
		#endregion

		#region OutputConsole
		/// <summary>
		/// Prints the payload list through the displayer along with the other six properties in tag
		/// order.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.iCmdType, "iCmdType");
			_ds.Display(this.vData, "vData");
			_ds.Display(this.lRequestId, "lRequestId");
			_ds.Display(this.traceId, "traceId");
			_ds.Display(this.iEncryptType, "iEncryptType");
			_ds.Display(this.lTime, "lTime");
			_ds.Display(this.sMD5, "sMD5");
		}
		#endregion


	};	/// <summary>
	///WebSocket建立链接时需要的信息结构
	/// </summary>
	public sealed class WSConnectParaInfo : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Connection parameters: a uid at tag 0 and five strings at tags 1 to 5, each backed by a
		/// field that starts as the empty string.
		/// </summary>
		public WSConnectParaInfo()
		{
		}
		public long lUid
		{
			get {return _lUid;}
			set {_lUid = value;}
		}
		private long _lUid;
		public string sGuid
		{
			get {return _sGuid;}
			set {_sGuid = value;}
		}
		private string _sGuid="";
		public string sUA
		{
			get {return _sUA;}
			set {_sUA = value;}
		}
		private string _sUA="";
		public string sAppSrc
		{
			get {return _sAppSrc;}
			set {_sAppSrc = value;}
		}
		private string _sAppSrc="";
		public string sMid
		{
			get {return _sMid;}
			set {_sMid = value;}
		}
		private string _sMid="";
		public string sExp
		{
			get {return _sExp;}
			set {_sExp = value;}
		}
		private string _sExp="";
		#region Serialization
		/// <summary>
		/// Every string tag from 1 to 5 is written with the extra true argument. Only the uid at
		/// tag 0 is written without it.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid , 0);
			_os.Write(this.sGuid , 1, true);
			_os.Write(this.sUA , 2, true);
			_os.Write(this.sAppSrc , 3, true);
			_os.Write(this.sMid , 4, true);
			_os.Write(this.sExp , 5, true);
		}
		/// <summary>
		/// Reads the six tags back in order, all with false.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid , 0, false);
			this.sGuid = _is.Read(this.sGuid , 1, false);
			this.sUA = _is.Read(this.sUA , 2, false);
			this.sAppSrc = _is.Read(this.sAppSrc , 3, false);
			this.sMid = _is.Read(this.sMid , 4, false);
			this.sExp = _is.Read(this.sExp , 5, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(this.sAppSrc, "sAppSrc");
			_ds.Display(this.sMid, "sMid");
			_ds.Display(this.sExp, "sExp");
		}
		#endregion


	};	/// <summary>
	///设备信息
	/// </summary>
	public sealed class WSDeviceInfo : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Describes a device using only strings at tags 0 to 4, each starting as the empty string.
		/// WSLaunchReq nests it at tag 4.
		/// </summary>
		public WSDeviceInfo()
		{
		}
		public string sIMEI
		{
			get {return _sIMEI;}
			set {_sIMEI = value;}
		}
		private string _sIMEI="";
		public string sAPN
		{
			get {return _sAPN;}
			set {_sAPN = value;}
		}
		private string _sAPN="";
		public string sNetType
		{
			get {return _sNetType;}
			set {_sNetType = value;}
		}
		private string _sNetType="";
		public string sDeviceId
		{
			get {return _sDeviceId;}
			set {_sDeviceId = value;}
		}
		private string _sDeviceId="";
		public string sMId
		{
			get {return _sMId;}
			set {_sMId = value;}
		}
		private string _sMId="";
		#region Serialization
		/// <summary>
		/// Writes all five strings with the extra true argument.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sIMEI , 0, true);
			_os.Write(this.sAPN , 1, true);
			_os.Write(this.sNetType , 2, true);
			_os.Write(this.sDeviceId , 3, true);
			_os.Write(this.sMId , 4, true);
		}
		/// <summary>
		/// Reads the five strings back with false.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sIMEI = _is.Read(this.sIMEI , 0, false);
			this.sAPN = _is.Read(this.sAPN , 1, false);
			this.sNetType = _is.Read(this.sNetType , 2, false);
			this.sDeviceId = _is.Read(this.sDeviceId , 3, false);
			this.sMId = _is.Read(this.sMId , 4, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sIMEI, "sIMEI");
			_ds.Display(this.sAPN, "sAPN");
			_ds.Display(this.sNetType, "sNetType");
			_ds.Display(this.sDeviceId, "sDeviceId");
			_ds.Display(this.sMId, "sMId");
		}
		#endregion


	};	/// <summary>
	///进入频道
	/// </summary>
	public sealed class WSEnterP2P : Wup.Jce.JceStruct
	{
		/// <summary>
		/// The enter and exit requests and their acknowledgments share one layout: a single string
		/// list vGroupId under tag 0. Bytes from any of them decode as any other, so which message
		/// is meant has to come from context outside these bytes.
		/// </summary>
		public WSEnterP2P()
		{
		}
		public List<string> vGroupId
		{
			get;
			set;
		}
		#region Serialization
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vGroupId , 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// With only one tag, this replaces vGroupId with the list read for tag 0.
			this.vGroupId = (List<string>)_is.Read<List<string>>(this.vGroupId  , 0, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, "vGroupId");
		}
		#endregion


	};	/// <summary>
	///进入频道的回复
	/// </summary>
	public sealed class WSEnterP2PAck : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Same single-tag layout as WSEnterP2P.
		/// </summary>
		public WSEnterP2PAck()
		{
		}
		public List<string> vGroupId
		{
			get;
			set;
		}
		#region Serialization
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vGroupId , 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vGroupId = (List<string>)_is.Read<List<string>>(this.vGroupId  , 0, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, "vGroupId");
		}
		#endregion


	};	/// <summary>
	///退出频道
	/// </summary>
	public sealed class WSExitP2P : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Same single-tag layout as WSEnterP2P.
		/// </summary>
		public WSExitP2P()
		{
		}
		public List<string> vGroupId
		{
			get;
			set;
		}
		#region Serialization
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vGroupId , 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vGroupId = (List<string>)_is.Read<List<string>>(this.vGroupId  , 0, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, "vGroupId");
		}
		#endregion


	};	/// <summary>
	///退出频道
	/// </summary>
	public sealed class WSExitP2PAck : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Same single-tag layout as WSEnterP2P.
		/// </summary>
		public WSExitP2PAck()
		{
		}
		public List<string> vGroupId
		{
			get;
			set;
		}
		#region Serialization
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vGroupId , 0);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vGroupId = (List<string>)_is.Read<List<string>>(this.vGroupId  , 0, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, "vGroupId");
		}
		#endregion


	};	/// <summary>
	///用于初始化WebSocket连接请求
	/// </summary>
	public sealed class WSLaunchReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Shares tags 0 to 3 (uid, sGuid, sUA, sAppSrc) with WSConnectParaInfo. At tag 4 it holds
		/// the nested WSDeviceInfo, where that struct holds the string sMid, so the two are not
		/// interchangeable despite the common prefix.
		/// </summary>
		public WSLaunchReq()
		{
		}
		public long lUid
		{
			get {return _lUid;}
			set {_lUid = value;}
		}
		private long _lUid;
		public string sGuid
		{
			get {return _sGuid;}
			set {_sGuid = value;}
		}
		private string _sGuid="";
		public string sUA
		{
			get {return _sUA;}
			set {_sUA = value;}
		}
		private string _sUA="";
		public string sAppSrc
		{
			get {return _sAppSrc;}
			set {_sAppSrc = value;}
		}
		private string _sAppSrc="";
		public ZENTERIX.WSDeviceInfo tDeviceInfo
		{
			get;
			set;
		}
		#region Serialization
		/// <summary>
		/// The nested tDeviceInfo is written without the extra argument, and its own WriteTo emits
		/// the device tags inside tag 4.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.lUid , 0);
			_os.Write(this.sGuid , 1, true);
			_os.Write(this.sUA , 2, true);
			_os.Write(this.sAppSrc , 3, true);
			_os.Write(this.tDeviceInfo , 4);
		}
		/// <summary>
		/// Reads the device info through Read&lt;WSDeviceInfo&gt; with a cast, like other nested
		/// structs in this file.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid , 0, false);
			this.sGuid = _is.Read(this.sGuid , 1, false);
			this.sUA = _is.Read(this.sUA , 2, false);
			this.sAppSrc = _is.Read(this.sAppSrc , 3, false);
			this.tDeviceInfo = (ZENTERIX.WSDeviceInfo)_is.Read<ZENTERIX.WSDeviceInfo>(this.tDeviceInfo  , 4, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sUA, "sUA");
			_ds.Display(this.sAppSrc, "sAppSrc");
			_ds.Display(this.tDeviceInfo, "tDeviceInfo");
		}
		#endregion


	};	/// <summary>
	///服务端对WebSocket初始化的回复
	/// </summary>
	public sealed class WSLaunchRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// The reply carries two strings: sGuid at tag 0 and sClientIp at tag 1.
		/// </summary>
		public WSLaunchRsp()
		{
		}
		public string sGuid
		{
			get {return _sGuid;}
			set {_sGuid = value;}
		}
		private string _sGuid="";
		public string sClientIp
		{
			get {return _sClientIp;}
			set {_sClientIp = value;}
		}
		private string _sClientIp="";
		#region Serialization
		/// <summary>
		/// Both strings are written with the extra true argument, but ReadFrom reads them with
		/// false.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sGuid , 0, true);
			_os.Write(this.sClientIp , 1, true);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sGuid = _is.Read(this.sGuid , 0, false);
			this.sClientIp = _is.Read(this.sClientIp , 1, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sGuid, "sGuid");
			_ds.Display(this.sClientIp, "sClientIp");
		}
		#endregion


	};	/// <summary>
	///推送的数据集合
	/// </summary>
	public sealed class WSPushMessage_V2 : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Groups pushed items: a group id string at tag 0 and a list of WSMsgItem at tag 1.
		/// </summary>
		public WSPushMessage_V2()
		{
		}
		public string sGroupId
		{
			get {return _sGroupId;}
			set {_sGroupId = value;}
		}
		private string _sGroupId="";
		public List<ZENTERIX.WSMsgItem> vMsgItem
		{
			get;
			set;
		}
		#region Serialization
		/// <summary>
		/// The group id gets the extra true argument, and the item list does not.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.sGroupId , 0, true);
			_os.Write(this.vMsgItem , 1);
		}
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.sGroupId = _is.Read(this.sGroupId , 0, false);
			this.vMsgItem = (List<ZENTERIX.WSMsgItem>)_is.Read<List<ZENTERIX.WSMsgItem>>(this.vMsgItem  , 1, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.sGroupId, "sGroupId");
			_ds.Display(this.vMsgItem, "vMsgItem");
		}
		#endregion


	};	/// <summary>
	///注册消息分组请求
	/// </summary>
	public sealed class WSRegisterGroupReq : Wup.Jce.JceStruct
	{
		/// <summary>
		/// A registration request holding group ids at tag 0 and a token string at tag 1. This
		/// class only stores and serializes the token.
		/// </summary>
		public WSRegisterGroupReq()
		{
		}
		public List<string> vGroupId
		{
			get;
			set;
		}
		public string sToken
		{
			get {return _sToken;}
			set {_sToken = value;}
		}
		private string _sToken="";
		#region Serialization
		/// <summary>
		/// The list is written without the extra argument, and the token is written with true.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(this.vGroupId , 0);
			_os.Write(this.sToken , 1, true);
		}
		/// <summary>
		/// Reads both tags with false, in the same order that WriteTo writes them.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			this.vGroupId = (List<string>)_is.Read<List<string>>(this.vGroupId  , 0, false);
			this.sToken = _is.Read(this.sToken , 1, false);
		}
		#endregion

		#region OutputConsole
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, "vGroupId");
			_ds.Display(this.sToken, "sToken");
		}
		#endregion


	};
}
