/*
 * Defines the Jce messages used by the player component and the side that drives it over a pipe:
 * barrage settings, reports and a clear command, decode and rendering notices, pause and stop
 * notices, the arguments that start playback, and envelopes that pair an int code with raw bytes.
 * Each class keeps its values in private backing fields or auto-properties; WriteTo emits them by
 * tag number starting from 0, ReadFrom reads the same tags back, and Display prints them by name
 * in the same order. Reader and writer must agree on every tag and type, since only the tag
 * numbers link a value on the wire to its property.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace QuaneRex
{
	// <summary>
	// 弹幕控制
	// </summary>
	public sealed class BarrageCtrlMsg : JceStruct {
		
		/// <summary>
		/// Defaults to true, so a message built without touching bIsOpen writes the barrage as
		/// open.
		/// </summary>
		private bool _bIsOpen = true;
		
		/// <summary>
		/// iOpacity, iPos and iFontSize have no initializer and start at 0; nothing here limits
		/// their range.
		/// </summary>
		private int _iOpacity;
		
		private int _iPos;
		
		private int _iFontSize;
		
		private bool _bUserMark;
		
		public bool bIsOpen {
			get {
				return _bIsOpen;
			}
			set {
				_bIsOpen = value;
			}
		}

		public int iOpacity {
			get {
				return _iOpacity;
			}
			set {
				_iOpacity = value;
			}
		}
		

		public int iPos {
			get {
				return _iPos;
			}
			set {
				_iPos = value;
			}
		}
		

		public int iFontSize {
			get {
				return _iFontSize;
			}
			set {
				_iFontSize = value;
			}
		}
		

		public bool bUserMark {
			get {
				return _bUserMark;
			}
			set {
				_bUserMark = value;
			}
		}
		
		/// <summary>
		/// Tags run 0 to 4 in field order; ReadFrom uses the same numbers so each value returns to
		/// the same property.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(bIsOpen, 0);
			_os.Write(iOpacity, 1);
			_os.Write(iPos, 2);
			_os.Write(iFontSize, 3);
			_os.Write(bUserMark, 4);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			// The overload is chosen by the type of the first argument, which is the field itself,
			// so a bool field is read as bool and an int field as int.
			bIsOpen = _is.Read(bIsOpen, 0, false);
			iOpacity = _is.Read(iOpacity, 1, false);
			iPos = _is.Read(iPos, 2, false);
			iFontSize = _is.Read(iFontSize, 3, false);
			bUserMark = _is.Read(bUserMark, 4, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(bIsOpen, "bIsOpen");
			_jd.Display(iOpacity, "iOpacity");
			_jd.Display(iPos, "iPos");
			_jd.Display(iFontSize, "iFontSize");
			_jd.Display(bUserMark, "bUserMark");
		}
	}

	// <summary>
	// 弹幕上报信息
	// </summary>
	public sealed class BarrageInfo : JceStruct {
		
		/// <summary>
		/// lUid is a long at tag 0, while the screen position is two ints at tags 2 and 3 between
		/// the nick and the content.
		/// </summary>
		private long _lUid;
		
		private string _sNick = "";
		
		private int _iPointX;
		
		private int _iPointY;
		
		private string _sContent = "";
		
		/// <summary>
		/// Defaults to true, so a report built without setting it writes true under tag 5.
		/// </summary>
		private bool _bTVBarrage = true;
		
		public long lUid {
			get {
				return _lUid;
			}
			set {
				_lUid = value;
			}
		}

		public string sNick {
			get {
				return _sNick;
			}
			set {
				_sNick = value;
			}
		}
		

		public int iPointX {
			get {
				return _iPointX;
			}
			set {
				_iPointX = value;
			}
		}
		

		public int iPointY {
			get {
				return _iPointY;
			}
			set {
				_iPointY = value;
			}
		}
		

		public string sContent {
			get {
				return _sContent;
			}
			set {
				_sContent = value;
			}
		}
		

		public bool bTVBarrage {
			get {
				return _bTVBarrage;
			}
			set {
				_bTVBarrage = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(lUid, 0);
			// Every string field in these messages goes through the three-argument Write overload
			// with false.
			_os.Write(sNick, 1, false);
			_os.Write(iPointX, 2);
			_os.Write(iPointY, 3);
			_os.Write(sContent, 4, false);
			_os.Write(bTVBarrage, 5);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			sNick = _is.Read(sNick, 1, false);
			iPointX = _is.Read(iPointX, 2, false);
			iPointY = _is.Read(iPointY, 3, false);
			sContent = _is.Read(sContent, 4, false);
			bTVBarrage = _is.Read(bTVBarrage, 5, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(lUid, "lUid");
			_jd.Display(sNick, "sNick");
			_jd.Display(iPointX, "iPointX");
			_jd.Display(iPointY, "iPointY");
			_jd.Display(sContent, "sContent");
			_jd.Display(bTVBarrage, "bTVBarrage");
		}
	}

	// <summary>
	// 弹幕上报请求
	// </summary>
	public sealed class BarrageReport : JceStruct {
		
		/// <summary>
		/// Carries only the position, at tags 0 and 1; BarrageInfo holds the same two fields at
		/// tags 2 and 3, so bytes of one cannot be read as the other.
		/// </summary>
		private int _iPointX;
		
		private int _iPointY;
		
		public int iPointX {
			get {
				return _iPointX;
			}
			set {
				_iPointX = value;
			}
		}

		public int iPointY {
			get {
				return _iPointY;
			}
			set {
				_iPointY = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iPointX, 0);
			_os.Write(iPointY, 1);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iPointX = _is.Read(iPointX, 0, false);
			iPointY = _is.Read(iPointY, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iPointX, "iPointX");
			_jd.Display(iPointY, "iPointY");
		}
	}

	// <summary>
	// 清理TV弹幕
	// </summary>
	public sealed class CleanTVBarrage : JceStruct {
		
		/// <summary>
		/// The single field, at tag 0; it starts at 0.
		/// </summary>
		private int _iCode;
		
		public int iCode {
			get {
				return _iCode;
			}
			set {
				_iCode = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iCode, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iCode, "iCode");
		}
	}

	// <summary>
	// directx插件就绪推送
	// </summary>
	public sealed class CreateDirectXReq : JceStruct {
		
		/// <summary>
		/// CreateDirectXReq, Dx11FailureReq, IntelVPPReq, PauseNotice and StopNotice share this
		/// exact shape, one int iRet at tag 0, so their encoded bytes alone do not tell them apart
		/// and the receiver must know the type from elsewhere.
		/// </summary>
		private int _iRet;
		
		public int iRet {
			get {
				return _iRet;
			}
			set {
				_iRet = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iRet, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iRet, "iRet");
		}
	}

	// <summary>
	// 解码加速通知
	// </summary>
	public sealed class DecodeNotice : JceStruct {
		
		/// <summary>
		/// Defaults to true, so an unset notice writes true under tag 0.
		/// </summary>
		private bool _bIntelFirst = true;
		
		public bool bIntelFirst {
			get {
				return _bIntelFirst;
			}
			set {
				_bIntelFirst = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(bIntelFirst, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			bIntelFirst = _is.Read(bIntelFirst, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(bIntelFirst, "bIntelFirst");
		}
	}

	// <summary>
	// 绘制层非dx渲染模式通知
	// </summary>
	public sealed class Dx11FailureReq : JceStruct {
		
		private int _iRet;
		
		public int iRet {
			get {
				return _iRet;
			}
			set {
				_iRet = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iRet, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iRet, "iRet");
		}
	}

	// <summary>
	// Intel VPP插件加速
	// </summary>
	public sealed class IntelVPPReq : JceStruct {
		
		private int _iRet;
		
		public int iRet {
			get {
				return _iRet;
			}
			set {
				_iRet = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iRet, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iRet, "iRet");
		}
	}

	// <summary>
	// 暂停组件
	// </summary>
	public sealed class PauseNotice : JceStruct {
		
		private int _iRet;
		
		public int iRet {
			get {
				return _iRet;
			}
			set {
				_iRet = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iRet, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iRet, "iRet");
		}
	}

	// <summary>
	// pipe 透传结构
	// </summary>
	public sealed partial class PipeProtocol : JceStruct {
		
		/// <summary>
		/// Pairs an int code at tag 0 with a raw byte list at tag 1; the class itself never
		/// interprets the bytes.
		/// </summary>
		private int _iUri;
		
		public int iUri {
			get {
				return _iUri;
			}
			set {
				_iUri = value;
			}
		}

		/// <summary>
		/// No initializer, so vData is null on a new instance until it is assigned or read.
		/// </summary>
		public List<byte> vData {
			get; set;
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iUri, 0);
			_os.Write(vData, 1);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iUri = _is.Read(iUri, 0, false);
			// The result of Read is object and is cast back to List<byte>; the cast throws if
			// another type comes back.
			vData = (List<byte>) _is.Read(vData, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iUri, "iUri");
			_jd.Display(vData, "vData");
		}
	}

	// <summary>
	// pipe 服务端收到消息都是server:to:client, iUri不会区分服务端客户端，只有uri和请求消息码的区别
	// </summary>
	public sealed class ProcessToClient : JceStruct {
		
		/// <summary>
		/// Same layout as PipeProtocol and ProcessToServer, an int at tag 0 and bytes at tag 1, so
		/// data written by any of the three decodes as any other.
		/// </summary>
		private int _iUri;
		
		public int iUri {
			get {
				return _iUri;
			}
			set {
				_iUri = value;
			}
		}

		public List<byte> vData {
			get; set;
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iUri, 0);
			_os.Write(vData, 1);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iUri = _is.Read(iUri, 0, false);
			vData = (List<byte>) _is.Read(vData, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iUri, "iUri");
			_jd.Display(vData, "vData");
		}
	}

	// <summary>
	// pipe 客戶端收到消息都是server:to:client, iUri不会区分服务端客户端，只有uri和请求消息码的区别
	// </summary>
	public sealed class ProcessToServer : JceStruct {
		
		private int _iUri;
		
		public int iUri {
			get {
				return _iUri;
			}
			set {
				_iUri = value;
			}
		}

		public List<byte> vData {
			get; set;
		}

		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iUri, 0);
			_os.Write(vData, 1);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iUri = _is.Read(iUri, 0, false);
			vData = (List<byte>) _is.Read(vData, 1, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iUri, "iUri");
			_jd.Display(vData, "vData");
		}
	}

	// <summary>
	// 服务端请求开始播放参数
	// </summary>
	public sealed class StartArgs : JceStruct {
		
		/// <summary>
		/// Stored as a long and written under tag 0.
		/// </summary>
		private long _hWnd;
		
		private string _sPipeName = "";
		
		private int _iVolume;
		
		/// <summary>
		/// Defaults to true, like bIntelFirst in DecodeNotice, so an unset request writes true
		/// under tag 3.
		/// </summary>
		private bool _bIntelDecode = true;
		

		private string _sLogPath = "";
		
		private long _uid;

		private string _sGuid = "";
		
		private string _sServerCfg = "";
		
		public long hWnd {
			get {
				return _hWnd;
			}
			set {
				_hWnd = value;
			}
		}

		public string sPipeName {
			get {
				return _sPipeName;
			}
			set {
				_sPipeName = value;
			}
		}
		

		public int iVolume {
			get {
				return _iVolume;
			}
			set {
				_iVolume = value;
			}
		}
		

		public bool bIntelDecode {
			get {
				return _bIntelDecode;
			}
			set {
				_bIntelDecode = value;
			}
		}

		/// <summary>
		/// Auto-property with no initializer, so it is null on a new instance until assigned or
		/// read.
		/// </summary>
		public StreamInfo streamInfo {
			get; set;
		}

		public string sLogPath {
			get {
				return _sLogPath;
			}
			set {
				_sLogPath = value;
			}
		}

		public long uid {
			get {
				return _uid;
			}
			set {
				_uid = value;
			}
		}

		public string sGuid {
			get {
				return _sGuid;
			}
			set {
				_sGuid = value;
			}
		}

		public string sServerCfg {
			get {
				return _sServerCfg;
			}
			set {
				_sServerCfg = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(hWnd, 0);
			_os.Write(sPipeName, 1, false);
			_os.Write(iVolume, 2);
			_os.Write(bIntelDecode, 3);
			// The cast to JceStruct selects the Write overload that takes a struct, so streamInfo
			// goes out under tag 4.
			_os.Write((JceStruct) streamInfo, 4);
			_os.Write(sLogPath, 5, false);
			_os.Write(uid, 6);
			_os.Write(sGuid, 7, false);
			// Tag 8 is not used: sServerCfg is written under 9 and ReadFrom reads it from 9, so
			// the pair stays matched, and any new field needs a number other than 0 to 7 and 9.
			_os.Write(sServerCfg, 9, false);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			hWnd = _is.Read(hWnd, 0, false);
			sPipeName = _is.Read(sPipeName, 1, false);
			iVolume = _is.Read(iVolume, 2, false);
			bIntelDecode = _is.Read(bIntelDecode, 3, false);
			// Read returns object and the cast restores the StreamInfo type; the current
			// streamInfo is passed in as for every other field.
			streamInfo = (StreamInfo) _is.Read(streamInfo, 4, false);
			sLogPath = _is.Read(sLogPath, 5, false);
			uid = _is.Read(uid, 6, false);
			sGuid = _is.Read(sGuid, 7, false);
			sServerCfg = _is.Read(sServerCfg, 9, false);
		}
		
		/// <summary>
		/// Lists all nine fields in tag order, including the nested streamInfo, at the indent level
		/// passed in.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(hWnd, "hWnd");
			_jd.Display(sPipeName, "sPipeName");
			_jd.Display(iVolume, "iVolume");
			_jd.Display(bIntelDecode, "bIntelDecode");
			_jd.Display(streamInfo, "streamInfo");
			_jd.Display(sLogPath, "sLogPath");
			_jd.Display(uid, "uid");
			_jd.Display(sGuid, "sGuid");
			_jd.Display(sServerCfg, "sServerCfg");
		}
	}

	// <summary>
	// 隐藏组件
	// </summary>
	public sealed class StopNotice : JceStruct {
		
		/// <summary>
		/// Same single-int layout at tag 0 as PauseNotice and the other iRet messages.
		/// </summary>
		private int _iRet;
		
		public int iRet {
			get {
				return _iRet;
			}
			set {
				_iRet = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os) {
			_os.Write(iRet, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iRet, "iRet");
		}
	}
}
