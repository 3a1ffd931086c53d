/*
 * Holds flat record types that each serialize to and from a JCE stream by numeric tag, plus a
 * small set of constants. Each record keeps its values in fields behind plain get/set properties
 * and overrides the same three methods. WriteTo emits every field under a fixed tag. ReadFrom
 * reads those tags back in the same order, passing each field's current value as the fallback.
 * Display prints each field with its literal name through a JceDisplayer. The tag numbers are the
 * wire contract, so WriteTo and ReadFrom of one class must keep the same numbering as each other
 * and as any peer that decodes the bytes.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;
namespace ZENTERIX
{
	/// <summary>
	/// Three-value record: two longs under tags 0 and 1 and an int under tag 2, all starting at
	/// zero because the fields have no initializers.
	/// </summary>
	public sealed class GuildCard : JceStruct
	{

		private long _lGuildId;

		private long _lUid;

		private int _iPos;

		public long lGuildId {
			get { return _lGuildId; }
 			set { _lGuildId = value; }
		}

		public long lUid {
			get { return _lUid; }
 			set { _lUid = value; }
		}

		public int iPos {
			get { return _iPos; }
 			set { _iPos = value; }
		}

		/// <summary>
		/// Each value goes out under the tag that ReadFrom reads it from. Renumbering a tag here
		/// without changing ReadFrom, and the peer, would make the receiver put the value in the
		/// wrong field or drop it.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lGuildId, 0);
			_os.Write(lUid, 1);
			_os.Write(iPos, 2);
		}

		/// <summary>
		/// Every Read receives the property's current value and false, which marks the tag as
		/// optional. If the stream lacks, say, tag 2, iPos keeps whatever it held before the call
		/// (zero on a fresh instance) rather than failing.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lGuildId = _is.Read(this.lGuildId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.iPos = _is.Read(this.iPos, 2, false);
		}

		/// <summary>
		/// Output order follows the tag order of WriteTo, and each label is the property name
		/// spelled as a literal. Renaming a property leaves its label unchanged unless the string
		/// is edited too.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.iPos, "iPos");
		}
	}
	/// <summary>
	/// Pairs an int under tag 0 with a string under tag 1.
	/// </summary>
	public sealed class GuildMemInfo : JceStruct
	{

		private int _iGuildVip = (int)( 0 );

		/// <summary>
		/// Starts as an empty string rather than null, so a freshly built instance never hands a
		/// null string to Write.
		/// </summary>
		private string _sUrl = "";

		public int iGuildVip {
			get { return _iGuildVip; }
 			set { _iGuildVip = value; }
		}

		public string sUrl {
			get { return _sUrl; }
 			set { _sUrl = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iGuildVip, 0);
			// Strings are written through the three-argument overload with false, while numeric
			// fields use the two-argument form. The same split appears in every class here.
			_os.Write(sUrl, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iGuildVip = _is.Read(this.iGuildVip, 0, false);
			this.sUrl = _is.Read(this.sUrl, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iGuildVip, "iGuildVip");
			_ds.Display(this.sUrl, "sUrl");
		}
	}
	/// <summary>
	/// Four longs under tags 0 to 3, with no defaults beyond zero.
	/// </summary>
	public sealed class GuildPosNotice : JceStruct
	{

		private long _lGuildId;

		private long _lUid;

		/// <summary>
		/// Both position fields are typed long, unlike iPos in GuildCard, which is an int. Tags 2
		/// and 3 therefore go through the long overloads of Write and Read.
		/// </summary>
		private long _iOldPos;

		private long _iNewPos;

		public long lGuildId {
			get { return _lGuildId; }
 			set { _lGuildId = value; }
		}

		public long lUid {
			get { return _lUid; }
 			set { _lUid = value; }
		}

		public long iOldPos {
			get { return _iOldPos; }
 			set { _iOldPos = value; }
		}

		public long iNewPos {
			get { return _iNewPos; }
 			set { _iNewPos = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lGuildId, 0);
			_os.Write(lUid, 1);
			_os.Write(iOldPos, 2);
			_os.Write(iNewPos, 3);
		}

		/// <summary>
		/// The fields are read in ascending tag order, 0 to 3, matching the order WriteTo used.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lGuildId = _is.Read(this.lGuildId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.iOldPos = _is.Read(this.iOldPos, 2, false);
			this.iNewPos = _is.Read(this.iNewPos, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.iOldPos, "iOldPos");
			_ds.Display(this.iNewPos, "iNewPos");
		}
	}
	/// <summary>
	/// Wraps a single dictionary, keyed by int, whose values are GuildVipCfgElem records, under tag
	/// 0.
	/// </summary>
	public sealed class GuildVipCfg : JceStruct
	{

		/// <summary>
		/// Has no initializer, so it is null until a caller assigns it or ReadFrom stores what Read
		/// returns.
		/// </summary>
		public Dictionary<int, GuildVipCfgElem> mVip2Cfgs { get; set; }


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.mVip2Cfgs, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Read takes the current dictionary as its template and returns it untyped. The cast
			// restores the Dictionary<int, GuildVipCfgElem> type, and the false keeps tag 0
			// optional like every other field here.
			this.mVip2Cfgs = ((Dictionary<int, GuildVipCfgElem>)_is.Read(this.mVip2Cfgs, 0, false));
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			// JceDisplayer receives the dictionary as one value under the name mVip2Cfgs.
			_ds.Display(this.mVip2Cfgs, "mVip2Cfgs");
		}
	}
	/// <summary>
	/// Used as the value type of GuildVipCfg's dictionary. Its tags 0 to 2 are numbered inside each
	/// element and do not collide with the outer tag 0 that holds the dictionary.
	/// </summary>
	public sealed class GuildVipCfgElem : JceStruct
	{

		private int _iVip = (int)( 0 );

		private string _sName = "";

		/// <summary>
		/// Both strings start empty, so an element built in code and placed in the dictionary can
		/// be written without setting them.
		/// </summary>
		private string _sDecoPic = "";

		public int iVip {
			get { return _iVip; }
 			set { _iVip = value; }
		}

		public string sName {
			get { return _sName; }
 			set { _sName = value; }
		}

		public string sDecoPic {
			get { return _sDecoPic; }
 			set { _sDecoPic = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iVip, 0);
			_os.Write(sName, 1, false);
			_os.Write(sDecoPic, 2, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iVip = _is.Read(this.iVip, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sDecoPic = _is.Read(this.sDecoPic, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.iVip, "iVip");
			_ds.Display(this.sName, "sName");
			_ds.Display(this.sDecoPic, "sDecoPic");
		}
	}
	/// <summary>
	/// The tag order differs from GuildCard: lUid takes tag 0 and lGuildId takes tag 1. Both are
	/// long, so mixing up the two layouts would swap the ids silently, with no type error on either
	/// side.
	/// </summary>
	public sealed class GuildVipId : JceStruct
	{

		private long _lUid;

		private long _lGuildId;

		private int _iVip;

		public long lUid {
			get { return _lUid; }
 			set { _lUid = value; }
		}

		public long lGuildId {
			get { return _lGuildId; }
 			set { _lGuildId = value; }
		}

		public int iVip {
			get { return _iVip; }
 			set { _iVip = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lGuildId, 1);
			_os.Write(iVip, 2);
		}

		/// <summary>
		/// The fields are read back in the same uid-then-guild order that WriteTo wrote them.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lUid = _is.Read(this.lUid, 0, false);
			this.lGuildId = _is.Read(this.lGuildId, 1, false);
			this.iVip = _is.Read(this.iVip, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.iVip, "iVip");
		}
	}
	/// <summary>
	/// Fifteen fields under tags 0 to 14. Its six string fields are each initialized to an empty
	/// string, and its eight longs and one int start at zero.
	/// </summary>
	public sealed class GuildVipInfo : JceStruct
	{

		private long _lGuildId;

		private long _lUid;

		private string _sName = "";

		private long _lYYId;

		private long _lOpUid;

		private string _sOpName = "";

		private long _lOpYYId;

		private int _iVip;

		private long _lAddTime;

		private long _lPid;

		private string _sPName = "";

		private long _lPreYYId;

		private string _sHYId = "";

		private string _sOpHYId = "";

		private string _sPreHYId = "";

		public long lGuildId {
			get { return _lGuildId; }
 			set { _lGuildId = value; }
		}

		public long lUid {
			get { return _lUid; }
 			set { _lUid = value; }
		}

		public string sName {
			get { return _sName; }
 			set { _sName = value; }
		}

		public long lYYId {
			get { return _lYYId; }
 			set { _lYYId = value; }
		}

		public long lOpUid {
			get { return _lOpUid; }
 			set { _lOpUid = value; }
		}

		public string sOpName {
			get { return _sOpName; }
 			set { _sOpName = value; }
		}

		public long lOpYYId {
			get { return _lOpYYId; }
 			set { _lOpYYId = value; }
		}

		public int iVip {
			get { return _iVip; }
 			set { _iVip = value; }
		}

		public long lAddTime {
			get { return _lAddTime; }
 			set { _lAddTime = value; }
		}

		public long lPid {
			get { return _lPid; }
 			set { _lPid = value; }
		}

		public string sPName {
			get { return _sPName; }
 			set { _sPName = value; }
		}

		public long lPreYYId {
			get { return _lPreYYId; }
 			set { _lPreYYId = value; }
		}

		public string sHYId {
			get { return _sHYId; }
 			set { _sHYId = value; }
		}

		public string sOpHYId {
			get { return _sOpHYId; }
 			set { _sOpHYId = value; }
		}

		public string sPreHYId {
			get { return _sPreHYId; }
 			set { _sPreHYId = value; }
		}

		/// <summary>
		/// Tags run without gaps from 0 to 14 in declaration order. A new field would take tag 15
		/// and must be added to WriteTo, ReadFrom and Display together.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lGuildId, 0);
			_os.Write(lUid, 1);
			_os.Write(sName, 2, false);
			_os.Write(lYYId, 3);
			_os.Write(lOpUid, 4);
			_os.Write(sOpName, 5, false);
			_os.Write(lOpYYId, 6);
			_os.Write(iVip, 7);
			_os.Write(lAddTime, 8);
			_os.Write(lPid, 9);
			_os.Write(sPName, 10, false);
			_os.Write(lPreYYId, 11);
			_os.Write(sHYId, 12, false);
			_os.Write(sOpHYId, 13, false);
			_os.Write(sPreHYId, 14, false);
		}

		/// <summary>
		/// Because every tag is optional, a stream that stops after tag 11 leaves sHYId, sOpHYId
		/// and sPreHYId at their previous values, which are empty on a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lGuildId = _is.Read(this.lGuildId, 0, false);
			this.lUid = _is.Read(this.lUid, 1, false);
			this.sName = _is.Read(this.sName, 2, false);
			this.lYYId = _is.Read(this.lYYId, 3, false);
			this.lOpUid = _is.Read(this.lOpUid, 4, false);
			this.sOpName = _is.Read(this.sOpName, 5, false);
			this.lOpYYId = _is.Read(this.lOpYYId, 6, false);
			this.iVip = _is.Read(this.iVip, 7, false);
			this.lAddTime = _is.Read(this.lAddTime, 8, false);
			this.lPid = _is.Read(this.lPid, 9, false);
			this.sPName = _is.Read(this.sPName, 10, false);
			this.lPreYYId = _is.Read(this.lPreYYId, 11, false);
			this.sHYId = _is.Read(this.sHYId, 12, false);
			this.sOpHYId = _is.Read(this.sOpHYId, 13, false);
			this.sPreHYId = _is.Read(this.sPreHYId, 14, false);
		}

		/// <summary>
		/// Display lists all fifteen fields in tag order, each under its property name.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lGuildId, "lGuildId");
			_ds.Display(this.lUid, "lUid");
			_ds.Display(this.sName, "sName");
			_ds.Display(this.lYYId, "lYYId");
			_ds.Display(this.lOpUid, "lOpUid");
			_ds.Display(this.sOpName, "sOpName");
			_ds.Display(this.lOpYYId, "lOpYYId");
			_ds.Display(this.iVip, "iVip");
			_ds.Display(this.lAddTime, "lAddTime");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.sPName, "sPName");
			_ds.Display(this.lPreYYId, "lPreYYId");
			_ds.Display(this.sHYId, "sHYId");
			_ds.Display(this.sOpHYId, "sOpHYId");
			_ds.Display(this.sPreHYId, "sPreHYId");
		}
	}
	/// <summary>
	/// Carries an int under tag 0 and a string under tag 1.
	/// </summary>
	public sealed class RalvaZaNotify : JceStruct
	{

		/// <summary>
		/// An auto-property of type int, so it starts at zero and is written with the int overload,
		/// like the other int fields.
		/// </summary>
		public int eNotifyType { get; set; }

		/// <summary>
		/// Starts as an empty string, so a notice can be written without setting it.
		/// </summary>
		private string _sMsg = "";

		public string sMsg {
			get { return _sMsg; }
 			set { _sMsg = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(eNotifyType, 0);
			_os.Write(sMsg, 1, false);
		}

		/// <summary>
		/// A stream missing tag 1 leaves sMsg as it was, empty on a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.eNotifyType = _is.Read(this.eNotifyType, 0, false);
			this.sMsg = _is.Read(this.sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.eNotifyType, "eNotifyType");
			_ds.Display(this.sMsg, "sMsg");
		}
	}
	/// <summary>
	/// Declared internal, so these constants are visible only inside this assembly.
	/// </summary>
	internal class Const
	{

		/// <summary>
		/// The three result codes are negative, distinct and consecutive, from -100 down to -102.
		/// This keeps them apart from zero and from positive values.
		/// </summary>
		public const int REDIS_CONNECT_FAIL = -100;
		public const int REDIS_COMMAND_FAIL = -101;
		public const int REDIS_RECORD_NOT_EXIST = -102;
		/// <summary>
		/// A compile-time string constant. Being const, its value is embedded wherever it is
		/// referenced rather than read at run time.
		/// </summary>
		public const string UTSMD5KEY = "<UTS_MD5_KEY>";
	}
	/// <summary>
	/// Four values under tags 0 to 3: a bool, an int, a long and an int, each given an explicit
	/// zero or false default.
	/// </summary>
	public sealed class IsMutedRsp : JceStruct
	{

		private bool _bMuted = (bool)( false );

		private int _iMutedTime = (int)( 0 );

		/// <summary>
		/// Typed long, unlike the int iMutedTime next to it, so tags 1 and 2 use different Write
		/// and Read overloads.
		/// </summary>
		private long _lAutoUnmutedTime = (long)( 0 );

		/// <summary>
		/// 2013.8.5add,0:old mute;1:new mute<br>
		/// 默认值为: 0</br>
		/// </summary>
		private int _iMutedType = (int)( 0 );

		public bool bMuted {
			get { return _bMuted; }
 			set { _bMuted = value; }
		}

		public int iMutedTime {
			get { return _iMutedTime; }
 			set { _iMutedTime = value; }
		}

		public long lAutoUnmutedTime {
			get { return _lAutoUnmutedTime; }
 			set { _lAutoUnmutedTime = value; }
		}

		public int iMutedType {
			get { return _iMutedType; }
 			set { _iMutedType = value; }
		}

		/// <summary>
		/// Tag 0 carries the bool, written through the bool overload of Write.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(bMuted, 0);
			_os.Write(iMutedTime, 1);
			_os.Write(lAutoUnmutedTime, 2);
			_os.Write(iMutedType, 3);
		}

		/// <summary>
		/// Each Read falls back to the current value. An absent tag 3 leaves iMutedType at its
		/// default of 0.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.bMuted = _is.Read(this.bMuted, 0, false);
			this.iMutedTime = _is.Read(this.iMutedTime, 1, false);
			this.lAutoUnmutedTime = _is.Read(this.lAutoUnmutedTime, 2, false);
			this.iMutedType = _is.Read(this.iMutedType, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.bMuted, "bMuted");
			_ds.Display(this.iMutedTime, "iMutedTime");
			_ds.Display(this.lAutoUnmutedTime, "lAutoUnmutedTime");
			_ds.Display(this.iMutedType, "iMutedType");
		}
	}
	/// <summary>
	/// Fifteen values under tags 0 to 14. Six strings start empty; the longs and ints start at
	/// zero.
	/// </summary>
	public sealed class ItemLotterySubNotice : JceStruct
	{

		private long _lSenderUid;

		private long _lPid;

		private string _sSenderNick = "";

		private string _sPidNick = "";

		private long _lTid;

		private long _lSid;

		private int _iItemType;

		private int _iItemCount;

		/// <summary>
		/// 订阅十连抽奖需要这两个字段
		/// 抽到的道具为iLotteryItemType: 20
		/// 抽奖个数为iLotteryItemCount: 10
		/// </summary>
		private int _iLotteryItemType;

		private int _iLotteryItemCount;

		/// <summary>
		/// This and the three string fields after it start empty, so only fields a caller sets
		/// differ from the defaults on the wire.
		/// </summary>
		private string _sOrderId = "";

		private string _sExpand = "";

		private string _sSenderIcon = "";

		private string _sPresenterIcon = "";

		private long _lHomeOwnerUid;

		public long lSenderUid {
			get { return _lSenderUid; }
 			set { _lSenderUid = value; }
		}

		public long lPid {
			get { return _lPid; }
 			set { _lPid = value; }
		}

		public string sSenderNick {
			get { return _sSenderNick; }
 			set { _sSenderNick = value; }
		}

		public string sPidNick {
			get { return _sPidNick; }
 			set { _sPidNick = value; }
		}

		public long lTid {
			get { return _lTid; }
 			set { _lTid = value; }
		}

		public long lSid {
			get { return _lSid; }
 			set { _lSid = value; }
		}

		public int iItemType {
			get { return _iItemType; }
 			set { _iItemType = value; }
		}

		public int iItemCount {
			get { return _iItemCount; }
 			set { _iItemCount = value; }
		}

		public int iLotteryItemType {
			get { return _iLotteryItemType; }
 			set { _iLotteryItemType = value; }
		}

		public int iLotteryItemCount {
			get { return _iLotteryItemCount; }
 			set { _iLotteryItemCount = value; }
		}

		public string sOrderId {
			get { return _sOrderId; }
 			set { _sOrderId = value; }
		}

		public string sExpand {
			get { return _sExpand; }
 			set { _sExpand = value; }
		}

		public string sSenderIcon {
			get { return _sSenderIcon; }
 			set { _sSenderIcon = value; }
		}

		public string sPresenterIcon {
			get { return _sPresenterIcon; }
 			set { _sPresenterIcon = value; }
		}

		public long lHomeOwnerUid {
			get { return _lHomeOwnerUid; }
 			set { _lHomeOwnerUid = value; }
		}

		/// <summary>
		/// Tags follow declaration order without gaps, 0 to 14. The two lottery fields sit at tags
		/// 8 and 9, right after the plain item type and count at 6 and 7.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lSenderUid, 0);
			_os.Write(lPid, 1);
			_os.Write(sSenderNick, 2, false);
			_os.Write(sPidNick, 3, false);
			_os.Write(lTid, 4);
			_os.Write(lSid, 5);
			_os.Write(iItemType, 6);
			_os.Write(iItemCount, 7);
			_os.Write(iLotteryItemType, 8);
			_os.Write(iLotteryItemCount, 9);
			_os.Write(sOrderId, 10, false);
			_os.Write(sExpand, 11, false);
			_os.Write(sSenderIcon, 12, false);
			_os.Write(sPresenterIcon, 13, false);
			_os.Write(lHomeOwnerUid, 14);
		}

		/// <summary>
		/// Reading mirrors WriteTo tag for tag. Any tag the stream lacks keeps the field's current
		/// value, so reusing one instance for several reads can carry values over from an earlier
		/// message.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.lSenderUid = _is.Read(this.lSenderUid, 0, false);
			this.lPid = _is.Read(this.lPid, 1, false);
			this.sSenderNick = _is.Read(this.sSenderNick, 2, false);
			this.sPidNick = _is.Read(this.sPidNick, 3, false);
			this.lTid = _is.Read(this.lTid, 4, false);
			this.lSid = _is.Read(this.lSid, 5, false);
			this.iItemType = _is.Read(this.iItemType, 6, false);
			this.iItemCount = _is.Read(this.iItemCount, 7, false);
			this.iLotteryItemType = _is.Read(this.iLotteryItemType, 8, false);
			this.iLotteryItemCount = _is.Read(this.iLotteryItemCount, 9, false);
			this.sOrderId = _is.Read(this.sOrderId, 10, false);
			this.sExpand = _is.Read(this.sExpand, 11, false);
			this.sSenderIcon = _is.Read(this.sSenderIcon, 12, false);
			this.sPresenterIcon = _is.Read(this.sPresenterIcon, 13, false);
			this.lHomeOwnerUid = _is.Read(this.lHomeOwnerUid, 14, false);
		}

		/// <summary>
		/// Display prints the fields in the same order they are written, each labelled with its
		/// property name.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.lSenderUid, "lSenderUid");
			_ds.Display(this.lPid, "lPid");
			_ds.Display(this.sSenderNick, "sSenderNick");
			_ds.Display(this.sPidNick, "sPidNick");
			_ds.Display(this.lTid, "lTid");
			_ds.Display(this.lSid, "lSid");
			_ds.Display(this.iItemType, "iItemType");
			_ds.Display(this.iItemCount, "iItemCount");
			_ds.Display(this.iLotteryItemType, "iLotteryItemType");
			_ds.Display(this.iLotteryItemCount, "iLotteryItemCount");
			_ds.Display(this.sOrderId, "sOrderId");
			_ds.Display(this.sExpand, "sExpand");
			_ds.Display(this.sSenderIcon, "sSenderIcon");
			_ds.Display(this.sPresenterIcon, "sPresenterIcon");
			_ds.Display(this.lHomeOwnerUid, "lHomeOwnerUid");
		}
	}
	/// <summary>
	/// The largest record here, with twenty-three values under tags 0 to 22. Tag 0 holds a nested
	/// UserId struct and tag 19 a string-to-string dictionary; the rest are ints, longs and
	/// strings.
	/// </summary>
	public sealed class BeginLiveReq : JceStruct
	{

		/// <summary>
		/// Has no initializer, so it is null until a caller assigns it or ReadFrom fills it from
		/// tag 0.
		/// </summary>
		public UserId tId { get; set; }


		/// <summary>
		/// 是否继续播放浮层节目
		/// </summary>
		private int _iPopupFlags = (int)( 0 );

		/// <summary>
		/// bitrate of this stream
		/// </summary>
		private int _iBandWidth = (int)( 0 );

		/// <summary>
		/// resolution of the stream,  0: 360P; 1: 480P; 2: 540p; 3: 720p; 4: 1080p; 5: 1080p+;  
		/// </summary>
		private int _iResolution = (int)( 0 );

		/// <summary>
		/// 是否开启众筹
		/// 开启众筹: PresentType 为 1
		/// 未开启: PresentType 为 0
		/// </summary>
		private int _iPresentType = (int)( 0 );

		/// <summary>
		/// 游戏ID
		/// 
		/// 手机直播开播时即可获知当前直播间的游戏ID，使用新游戏ID（NewGameId)则必须使用游戏ID（GameId）和新游戏ID（NewGameId）一起透传给主播开播接口。
		/// 开播接口规则：
		/// 注意：
		/// 
		/// 1. GameId 和 NewGameId 必须送一个，否则开播失败
		/// 
		/// 2. GameId >= 1000, 使用 NewGameId（GameId = 0），反之则需要赋值 GameId。
		/// 
		///  八期游戏服启用一个新的游戏ID(gameId)对应我们的各个子游戏(新游戏ID)。这样开播的时候MLP/miniyy就不用再判断某张牌是不是在活动期了。
		/// 
		///  界面显示的游戏图标依然用YY Web的游戏图标。但是游戏ID会使用每个子游戏所对应的游戏ID。由于所有的子游戏游戏ID一致，所以这里只有MLP主播知道实际开播的游戏ID。
		///  一旦某个子游戏下架添加eSpecialType = 8(下架，不可开播，有ID QQ微信入口进来的主播也没法开播)字段。
		/// </summary>
		private int _iGameId = (int)( 0 );

		/// <summary>
		/// SDK会填充该值为：<br>
		/// 默认值为: 0</br>
		/// </summary>
		private int _iIsCdnSupport = (int)( 0 );

		/// <summary>
		/// Both channel ids start at zero and go out as longs under tags 7 and 8.
		/// </summary>
		private long _lTopSid = (long)( 0 );

		private long _lSubSid = (long)( 0 );

		private int _iNewGameId = (int)( 0 );

		/// <summary>
		/// 昵称
		/// </summary>
		private string _sNickName = "";

		private string _sLiveDesc = "";

		private int _iShortChannel = (int)( 0 );

		/// <summary>
		/// bitrate of this stream
		/// </summary>
		private int _iBitRate = (int)( 0 );

		/// <summary>
		/// frame rate of this stream
		/// </summary>
		private int _iFrameRate = (int)( 0 );

		/// <summary>
		/// 0，手机直播, 1, 游戏直播
		/// </summary>
		private int _iSourceType = (int)( 0 );

		/// <summary>
		/// 0，软编；1，硬编
		/// </summary>
		private int _iCodecType = (int)( 0 );

		/// <summary>
		/// 0 横图 1 竖图
		/// </summary>
		private int _iScreenType = (int)( 0 );

		/// <summary>
		/// 0 老的直播 1 YY内部直播
		/// </summary>
		private long _lLiveCompatibleFlag = (long)( 0 );

		/// <summary>
		/// Has no initializer, so it is null until assigned or read, in the same way as tId.
		/// </summary>
		public Dictionary<string, string> mMiscInfo { get; set; }


		/// <summary>
		/// 经纬度信息格式如下： "经度纬度", 最多小数点后6位
		/// </summary>
		private string _sGPSInfo = "";

		/// <summary>
		/// 0不开启，非0开启
		/// </summary>
		private long _lMultiStreamFlag = (long)( 0 );

		/// <summary>
		/// 开播房间密码
		/// </summary>
		private string _sPassword = "";

		public int iPopupFlags {
			get { return _iPopupFlags; }
 			set { _iPopupFlags = value; }
		}

		public int iBandWidth {
			get { return _iBandWidth; }
 			set { _iBandWidth = value; }
		}

		public int iResolution {
			get { return _iResolution; }
 			set { _iResolution = value; }
		}

		public int iPresentType {
			get { return _iPresentType; }
 			set { _iPresentType = value; }
		}

		public int iGameId {
			get { return _iGameId; }
 			set { _iGameId = value; }
		}

		public int iIsCdnSupport {
			get { return _iIsCdnSupport; }
 			set { _iIsCdnSupport = value; }
		}

		public long lTopSid {
			get { return _lTopSid; }
 			set { _lTopSid = value; }
		}

		public long lSubSid {
			get { return _lSubSid; }
 			set { _lSubSid = value; }
		}

		public int iNewGameId {
			get { return _iNewGameId; }
 			set { _iNewGameId = value; }
		}

		public string sNickName {
			get { return _sNickName; }
 			set { _sNickName = value; }
		}

		public string sLiveDesc {
			get { return _sLiveDesc; }
 			set { _sLiveDesc = value; }
		}

		public int iShortChannel {
			get { return _iShortChannel; }
 			set { _iShortChannel = value; }
		}

		public int iBitRate {
			get { return _iBitRate; }
 			set { _iBitRate = value; }
		}

		public int iFrameRate {
			get { return _iFrameRate; }
 			set { _iFrameRate = value; }
		}

		public int iSourceType {
			get { return _iSourceType; }
 			set { _iSourceType = value; }
		}

		public int iCodecType {
			get { return _iCodecType; }
 			set { _iCodecType = value; }
		}

		public int iScreenType {
			get { return _iScreenType; }
 			set { _iScreenType = value; }
		}

		public long lLiveCompatibleFlag {
			get { return _lLiveCompatibleFlag; }
 			set { _lLiveCompatibleFlag = value; }
		}

		public string sGPSInfo {
			get { return _sGPSInfo; }
 			set { _sGPSInfo = value; }
		}

		public long lMultiStreamFlag {
			get { return _lMultiStreamFlag; }
 			set { _lMultiStreamFlag = value; }
		}

		public string sPassword {
			get { return _sPassword; }
 			set { _sPassword = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast picks the JceStruct overload of Write, so the UserId is written as a nested
			// struct under tag 0 with its own inner tag numbering.
			_os.Write((JceStruct)tId, 0);
			_os.Write(iPopupFlags, 1);
			_os.Write(iBandWidth, 2);
			_os.Write(iResolution, 3);
			_os.Write(iPresentType, 4);
			_os.Write(iGameId, 5);
			_os.Write(iIsCdnSupport, 6);
			_os.Write(lTopSid, 7);
			_os.Write(lSubSid, 8);
			_os.Write(iNewGameId, 9);
			_os.Write(sNickName, 10, false);
			_os.Write(sLiveDesc, 11, false);
			_os.Write(iShortChannel, 12);
			_os.Write(iBitRate, 13);
			_os.Write(iFrameRate, 14);
			_os.Write(iSourceType, 15);
			_os.Write(iCodecType, 16);
			_os.Write(iScreenType, 17);
			_os.Write(lLiveCompatibleFlag, 18);
			// The dictionary is written as one map value under tag 19, between the long at tag 18
			// and the string at tag 20.
			_os.Write(this.mMiscInfo, 19);
			_os.Write(sGPSInfo, 20, false);
			_os.Write(lMultiStreamFlag, 21);
			_os.Write(sPassword, 22, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The generic Read<UserId> receives the current tId as its fallback, and the result is
			// cast back to UserId. A stream without tag 0 leaves tId at its previous value, null
			// on a fresh instance.
			this.tId = ((UserId)_is.Read<UserId>(this.tId, 0, false));
			this.iPopupFlags = _is.Read(this.iPopupFlags, 1, false);
			this.iBandWidth = _is.Read(this.iBandWidth, 2, false);
			this.iResolution = _is.Read(this.iResolution, 3, false);
			this.iPresentType = _is.Read(this.iPresentType, 4, false);
			this.iGameId = _is.Read(this.iGameId, 5, false);
			this.iIsCdnSupport = _is.Read(this.iIsCdnSupport, 6, false);
			this.lTopSid = _is.Read(this.lTopSid, 7, false);
			this.lSubSid = _is.Read(this.lSubSid, 8, false);
			this.iNewGameId = _is.Read(this.iNewGameId, 9, false);
			this.sNickName = _is.Read(this.sNickName, 10, false);
			this.sLiveDesc = _is.Read(this.sLiveDesc, 11, false);
			this.iShortChannel = _is.Read(this.iShortChannel, 12, false);
			this.iBitRate = _is.Read(this.iBitRate, 13, false);
			this.iFrameRate = _is.Read(this.iFrameRate, 14, false);
			this.iSourceType = _is.Read(this.iSourceType, 15, false);
			this.iCodecType = _is.Read(this.iCodecType, 16, false);
			this.iScreenType = _is.Read(this.iScreenType, 17, false);
			this.lLiveCompatibleFlag = _is.Read(this.lLiveCompatibleFlag, 18, false);
			// As in GuildVipCfg, the map comes back untyped and is cast to Dictionary<string,
			// string>. Tag 19 stays optional like every other tag here.
			this.mMiscInfo = ((Dictionary<string, string>)_is.Read(this.mMiscInfo, 19, false));
			this.sGPSInfo = _is.Read(this.sGPSInfo, 20, false);
			this.lMultiStreamFlag = _is.Read(this.lMultiStreamFlag, 21, false);
			// The last tag, 22, is read like the other strings. A sender that stops earlier leaves
			// sPassword empty on a fresh instance.
			this.sPassword = _is.Read(this.sPassword, 22, false);
		}

		/// <summary>
		/// Display passes the nested tId and the mMiscInfo dictionary to JceDisplayer like any
		/// scalar value, in the same tag order as WriteTo.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.iPopupFlags, "iPopupFlags");
			_ds.Display(this.iBandWidth, "iBandWidth");
			_ds.Display(this.iResolution, "iResolution");
			_ds.Display(this.iPresentType, "iPresentType");
			_ds.Display(this.iGameId, "iGameId");
			_ds.Display(this.iIsCdnSupport, "iIsCdnSupport");
			_ds.Display(this.lTopSid, "lTopSid");
			_ds.Display(this.lSubSid, "lSubSid");
			_ds.Display(this.iNewGameId, "iNewGameId");
			_ds.Display(this.sNickName, "sNickName");
			_ds.Display(this.sLiveDesc, "sLiveDesc");
			_ds.Display(this.iShortChannel, "iShortChannel");
			_ds.Display(this.iBitRate, "iBitRate");
			_ds.Display(this.iFrameRate, "iFrameRate");
			_ds.Display(this.iSourceType, "iSourceType");
			_ds.Display(this.iCodecType, "iCodecType");
			_ds.Display(this.iScreenType, "iScreenType");
			_ds.Display(this.lLiveCompatibleFlag, "lLiveCompatibleFlag");
			_ds.Display(this.mMiscInfo, "mMiscInfo");
			_ds.Display(this.sGPSInfo, "sGPSInfo");
			_ds.Display(this.lMultiStreamFlag, "lMultiStreamFlag");
			_ds.Display(this.sPassword, "sPassword");
		}
	}
}
