/*
 * Defines the serializable messages for a lottery feature: ticket purchase and check requests and
 * replies, gift-to-ticket settings, award class and award item descriptions, aggregate and
 * settlement data, announcements, authority lists and end notices. Each class derives from
 * JceStruct and overrides three methods: WriteTo emits each field under a fixed numeric tag,
 * ReadFrom reads the same tags back into the properties, and Display appends a labelled text dump
 * to a StringBuilder. Several messages nest others, so writing an outer struct passes its inner
 * structs, lists and maps to the stream under their own tags. For example, LotteryData holds
 * LotteryAggreData, which holds LotteryAwardClassInfo, which holds three LotteryAwardItem values.
 * The classes keep no state beyond their fields and validate nothing. The tag numbers are the
 * contract with whichever side decodes these bytes.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    //	struct<BuyTicketReq>
	public  sealed class BuyTicketReq : JceStruct
	{

		/// <summary>
		/// Auto-property with no initializer, so it is null until assigned or read, unlike the long
		/// fields below, which start at 0L. WriteTo passes it to the stream at tag 0, and ReadFrom
		/// passes it as the template for tag 0.
		/// </summary>
		public UserId tUserId
		{
			get;
			set;
		}

		private long _lTid = 0L;

		public long lTid
		{
			get
			{
				return _lTid;
			}
			set
			{
				_lTid = value;
			}
		}

		private long _lSid = 0L;

		public long lSid
		{
			get
			{
				return _lSid;
			}
			set
			{
				_lSid = value;
			}
		}

		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		private long _lLotteryId = 0L;

		public long lLotteryId
		{
			get
			{
				return _lLotteryId;
			}
			set
			{
				_lLotteryId = value;
			}
		}

		/// <summary>
		/// The ticket count is carried as a plain int. No range or sign check exists here, so zero
		/// or a negative count is written exactly as set.
		/// </summary>
		private int _iTicketNum = 0;

		public int iTicketNum
		{
			get
			{
				return _iTicketNum;
			}
			set
			{
				_iTicketNum = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 5 in declaration order. A decoder must use the same numbers, so
		/// renumbering, reusing or reordering a tag changes what the other side reads, even if the
		/// property names stay the same.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(tUserId, 0);
			_os.Write(lTid, 1);
			_os.Write(lSid, 2);
			_os.Write(lPid, 3);
			_os.Write(lLotteryId, 4);
			_os.Write(iTicketNum, 5);
		}

		/// <summary>
		/// Each Read receives the property's current value, its tag and false, and the result is
		/// cast back to the property type. The tags match WriteTo one for one and are read in the
		/// same ascending order.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId) _is.Read(tUserId, 0, false);
			lTid = (long) _is.Read(lTid, 1, false);
			lSid = (long) _is.Read(lSid, 2, false);
			lPid = (long) _is.Read(lPid, 3, false);
			lLotteryId = (long) _is.Read(lLotteryId, 4, false);
			iTicketNum = (int) _is.Read(iTicketNum, 5, false);
		}

		/// <summary>
		/// The displayer wraps the caller's builder at the given indent level and appends each
		/// field with its name in tag order. tUserId is shown through the same displayer as a
		/// nested struct.
		/// </summary>
		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tUserId, "tUserId");
			_ds.Display(lTid, "lTid");
			_ds.Display(lSid, "lSid");
			_ds.Display(lPid, "lPid");
			_ds.Display(lLotteryId, "lLotteryId");
			_ds.Display(iTicketNum, "iTicketNum");
		}

	}

//	struct<BuyTicketRsp>
	public  sealed class BuyTicketRsp : JceStruct
	{
		/// <summary>
		/// Result code at tag 0, starting at 0. The values it can take are not defined in this
		/// code.
		/// </summary>
		private int _iRet = 0;

		public int iRet
		{
			get
			{
				return _iRet;
			}
			set
			{
				_iRet = value;
			}
		}

		/// <summary>
		/// Nested LotteryUserInfoRsp at tag 1. It has no initializer, so it is null on a fresh
		/// instance.
		/// </summary>
		public LotteryUserInfoRsp tInfo
		{
			get;
			set;
		}

		private int _iTicketNum = 0;

		public int iTicketNum
		{
			get
			{
				return _iTicketNum;
			}
			set
			{
				_iTicketNum = value;
			}
		}

		/// <summary>
		/// Starts as an empty string rather than null, so a fresh instance writes "" at tag 3.
		/// </summary>
		private string _sNotEnoughMsg = "";

		public string sNotEnoughMsg
		{
			get
			{
				return _sNotEnoughMsg;
			}
			set
			{
				_sNotEnoughMsg = value;
			}
		}

		/// <summary>
		/// Tags 0 to 3 follow declaration order and mirror ReadFrom below; keep both in step when
		/// adding a field.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
			_os.Write(tInfo, 1);
			_os.Write(iTicketNum, 2);
			_os.Write(sNotEnoughMsg, 3);
		}

		/// <summary>
		/// The value read at tag 1 is cast to LotteryUserInfoRsp, and the string at tag 3 is cast
		/// from object, matching the types WriteTo emitted.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			iRet = (int) _is.Read(iRet, 0, false);
			tInfo = (LotteryUserInfoRsp) _is.Read(tInfo, 1, false);
			iTicketNum = (int) _is.Read(iTicketNum, 2, false);
			sNotEnoughMsg = (string) _is.Read(sNotEnoughMsg, 3, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
			_ds.Display(tInfo, "tInfo");
			_ds.Display(iTicketNum, "iTicketNum");
			_ds.Display(sNotEnoughMsg, "sNotEnoughMsg");
		}

	}

//	struct<CheckTicketReq>
	public  sealed class CheckTicketReq : JceStruct
	{

		/// <summary>
		/// This carries a subset of BuyTicketReq's fields, but the tags differ: lPid is tag 1 here
		/// and tag 3 there, and lLotteryId is tag 2 here and tag 4 there. The two structs therefore
		/// cannot decode each other's bytes.
		/// </summary>
		public UserId tUserId
		{
			get;
			set;
		}

		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		private long _lLotteryId = 0L;

		public long lLotteryId
		{
			get
			{
				return _lLotteryId;
			}
			set
			{
				_lLotteryId = value;
			}
		}

		/// <summary>
		/// Writes three tags, 0 to 2, with the user struct first, then the two longs.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(tUserId, 0);
			_os.Write(lPid, 1);
			_os.Write(lLotteryId, 2);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId) _is.Read(tUserId, 0, false);
			lPid = (long) _is.Read(lPid, 1, false);
			lLotteryId = (long) _is.Read(lLotteryId, 2, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tUserId, "tUserId");
			_ds.Display(lPid, "lPid");
			_ds.Display(lLotteryId, "lLotteryId");
		}

	}

//	struct<CheckTicketRsp>
	public  sealed class CheckTicketRsp : JceStruct
	{
		/// <summary>
		/// The only field, the result code at tag 0, starting at 0.
		/// </summary>
		private int _iRet = 0;

		public int iRet
		{
			get
			{
				return _iRet;
			}
			set
			{
				_iRet = value;
			}
		}

		/// <summary>
		/// Writes a single int at tag 0. ReadFrom and Display below handle the same one field.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			iRet = (int) _is.Read(iRet, 0, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
		}

	}

//	struct<Gift2TicketCfg>
	public  sealed class Gift2TicketCfg : JceStruct
	{
		/// <summary>
		/// The item id, price and count are carried at tags 0 to 2. This struct does no arithmetic
		/// between them; it only moves the three ints.
		/// </summary>
		private int _iItemId = 0;

		public int iItemId
		{
			get
			{
				return _iItemId;
			}
			set
			{
				_iItemId = value;
			}
		}

		private int _iItemPrice = 0;

		public int iItemPrice
		{
			get
			{
				return _iItemPrice;
			}
			set
			{
				_iItemPrice = value;
			}
		}

		private int _iNum = 0;

		public int iNum
		{
			get
			{
				return _iNum;
			}
			set
			{
				_iNum = value;
			}
		}

		/// <summary>
		/// Tags 0 to 2 in order. ReadFrom below reads the same three tags back.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(iItemId, 0);
			_os.Write(iItemPrice, 1);
			_os.Write(iNum, 2);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			iItemId = (int) _is.Read(iItemId, 0, false);
			iItemPrice = (int) _is.Read(iItemPrice, 1, false);
			iNum = (int) _is.Read(iNum, 2, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iItemId, "iItemId");
			_ds.Display(iItemPrice, "iItemPrice");
			_ds.Display(iNum, "iNum");
		}

	}

//	struct<LotteryAggreData>
	public  sealed class LotteryAggreData : JceStruct
	{
		private long _lLotteryId = 0L;

		public long lLotteryId
		{
			get
			{
				return _lLotteryId;
			}
			set
			{
				_lLotteryId = value;
			}
		}

		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		/// <summary>
		/// Nested award class struct at tag 2, placed between the two id longs and the three
		/// counts. It is null until set or read.
		/// </summary>
		public LotteryAwardClassInfo tCurClassInfo
		{
			get;
			set;
		}

		private int _iTicketNum = 0;

		public int iTicketNum
		{
			get
			{
				return _iTicketNum;
			}
			set
			{
				_iTicketNum = value;
			}
		}

		/// <summary>
		/// iTicketNum, iUserNum and iAwardUserNum are independent counters at tags 3 to 5. Nothing
		/// here derives one from another.
		/// </summary>
		private int _iUserNum = 0;

		public int iUserNum
		{
			get
			{
				return _iUserNum;
			}
			set
			{
				_iUserNum = value;
			}
		}

		private int _iAwardUserNum = 0;

		public int iAwardUserNum
		{
			get
			{
				return _iAwardUserNum;
			}
			set
			{
				_iAwardUserNum = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 5, with the nested LotteryAwardClassInfo passed to the stream at tag 2.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(lLotteryId, 0);
			_os.Write(lPid, 1);
			_os.Write(tCurClassInfo, 2);
			_os.Write(iTicketNum, 3);
			_os.Write(iUserNum, 4);
			_os.Write(iAwardUserNum, 5);
		}

		/// <summary>
		/// The value read at tag 2 is cast to LotteryAwardClassInfo. The others are cast back to
		/// long or int to match what WriteTo wrote.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			lLotteryId = (long) _is.Read(lLotteryId, 0, false);
			lPid = (long) _is.Read(lPid, 1, false);
			tCurClassInfo = (LotteryAwardClassInfo) _is.Read(tCurClassInfo, 2, false);
			iTicketNum = (int) _is.Read(iTicketNum, 3, false);
			iUserNum = (int) _is.Read(iUserNum, 4, false);
			iAwardUserNum = (int) _is.Read(iAwardUserNum, 5, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lLotteryId, "lLotteryId");
			_ds.Display(lPid, "lPid");
			_ds.Display(tCurClassInfo, "tCurClassInfo");
			_ds.Display(iTicketNum, "iTicketNum");
			_ds.Display(iUserNum, "iUserNum");
			_ds.Display(iAwardUserNum, "iAwardUserNum");
		}

	}

//	struct<LotteryAnnounce>
	public  sealed class LotteryAnnounce : JceStruct
	{
		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		/// <summary>
		/// Nickname and content both default to empty strings, so a fresh instance writes "" at
		/// tags 1 and 2 rather than null.
		/// </summary>
		private string _sNickName = "";

		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
		}

		private string _sContent = "";

		public string sContent
		{
			get
			{
				return _sContent;
			}
			set
			{
				_sContent = value;
			}
		}

		/// <summary>
		/// Nested PresenterChannelInfo at tag 3, null until assigned or read.
		/// </summary>
		public PresenterChannelInfo tChInfo
		{
			get;
			set;
		}

		/// <summary>
		/// Tags 0 to 3 in declaration order, mirrored by ReadFrom.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(lPid, 0);
			_os.Write(sNickName, 1);
			_os.Write(sContent, 2);
			_os.Write(tChInfo, 3);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			lPid = (long) _is.Read(lPid, 0, false);
			sNickName = (string) _is.Read(sNickName, 1, false);
			sContent = (string) _is.Read(sContent, 2, false);
			tChInfo = (PresenterChannelInfo) _is.Read(tChInfo, 3, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lPid, "lPid");
			_ds.Display(sNickName, "sNickName");
			_ds.Display(sContent, "sContent");
			_ds.Display(tChInfo, "tChInfo");
		}

	}

//	struct<LotteryAuthorityItem>
	public  sealed class LotteryAuthorityItem : JceStruct
	{
		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		private long _lYYid = 0L;

		public long lYYid
		{
			get
			{
				return _lYYid;
			}
			set
			{
				_lYYid = value;
			}
		}

		private string _sNickName = "";

		public string sNickName
		{
			get
			{
				return _sNickName;
			}
			set
			{
				_sNickName = value;
			}
		}

		private int _iStatus = 0;

		public int iStatus
		{
			get
			{
				return _iStatus;
			}
			set
			{
				_iStatus = value;
			}
		}

		/// <summary>
		/// lOpUid, sOpNickName and lOpTS at tags 4 to 6 travel with the entry. lOpTS is a plain
		/// long, and its unit is not defined here.
		/// </summary>
		private long _lOpUid = 0L;

		public long lOpUid
		{
			get
			{
				return _lOpUid;
			}
			set
			{
				_lOpUid = value;
			}
		}

		private string _sOpNickName = "";

		public string sOpNickName
		{
			get
			{
				return _sOpNickName;
			}
			set
			{
				_sOpNickName = value;
			}
		}

		private long _lOpTS = 0L;

		public long lOpTS
		{
			get
			{
				return _lOpTS;
			}
			set
			{
				_lOpTS = value;
			}
		}

		/// <summary>
		/// Seven tags, 0 to 6. The long, string and int overloads are chosen by each property's
		/// static type.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(lPid, 0);
			_os.Write(lYYid, 1);
			_os.Write(sNickName, 2);
			_os.Write(iStatus, 3);
			_os.Write(lOpUid, 4);
			_os.Write(sOpNickName, 5);
			_os.Write(lOpTS, 6);
		}

		/// <summary>
		/// Reads tags 0 to 6 in the same order, casting each result back to its property's type.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			lPid = (long) _is.Read(lPid, 0, false);
			lYYid = (long) _is.Read(lYYid, 1, false);
			sNickName = (string) _is.Read(sNickName, 2, false);
			iStatus = (int) _is.Read(iStatus, 3, false);
			lOpUid = (long) _is.Read(lOpUid, 4, false);
			sOpNickName = (string) _is.Read(sOpNickName, 5, false);
			lOpTS = (long) _is.Read(lOpTS, 6, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lPid, "lPid");
			_ds.Display(lYYid, "lYYid");
			_ds.Display(sNickName, "sNickName");
			_ds.Display(iStatus, "iStatus");
			_ds.Display(lOpUid, "lOpUid");
			_ds.Display(sOpNickName, "sOpNickName");
			_ds.Display(lOpTS, "lOpTS");
		}

	}

//	struct<LotteryAuthorityList>
	public  sealed class LotteryAuthorityList : JceStruct
	{
		/// <summary>
		/// List of entries at tag 0, null on a fresh instance until set or read.
		/// </summary>
		public List<LotteryAuthorityItem> vItem
		{
			get;
			set;
		}

		/// <summary>
		/// A separate total at tag 1. Nothing ties it to vItem.Count, so a message can carry 20
		/// items with a total of 135, for example.
		/// </summary>
		private int _iTotal = 0;

		public int iTotal
		{
			get
			{
				return _iTotal;
			}
			set
			{
				_iTotal = value;
			}
		}

		override public void WriteTo(JceOutputStream _os)
		{
			// The cast to object makes C# choose the stream's Write(object, int) overload for the
			// list, rather than any typed overload.
			_os.Write((object) vItem, 0);
			_os.Write(iTotal, 1);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			// The list read at tag 0 is cast to List<LotteryAuthorityItem>. That cast must match
			// the element type WriteTo sent.
			vItem = (List<LotteryAuthorityItem>) _is.Read(vItem, 0, false);
			iTotal = (int) _is.Read(iTotal, 1, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vItem, "vItem");
			_ds.Display(iTotal, "iTotal");
		}

	}

//	struct<LotteryAuthorityListReq>
	public  sealed class LotteryAuthorityListReq : JceStruct
	{

		public UserId tUserId
		{
			get;
			set;
		}

		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		/// <summary>
		/// Offset and count start at 0 and are written unchanged. A request with offset 40 and
		/// count 20 goes out exactly so, with no clamping or sign check.
		/// </summary>
		private int _iOffset = 0;

		public int iOffset
		{
			get
			{
				return _iOffset;
			}
			set
			{
				_iOffset = value;
			}
		}

		private int _iCount = 0;

		public int iCount
		{
			get
			{
				return _iCount;
			}
			set
			{
				_iCount = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 3: user struct, lPid, then the two paging ints.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(tUserId, 0);
			_os.Write(lPid, 1);
			_os.Write(iOffset, 2);
			_os.Write(iCount, 3);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			tUserId = (UserId) _is.Read(tUserId, 0, false);
			lPid = (long) _is.Read(lPid, 1, false);
			iOffset = (int) _is.Read(iOffset, 2, false);
			iCount = (int) _is.Read(iCount, 3, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tUserId, "tUserId");
			_ds.Display(lPid, "lPid");
			_ds.Display(iOffset, "iOffset");
			_ds.Display(iCount, "iCount");
		}

	}

//	struct<LotteryAwardClassInfo>
	public  sealed class LotteryAwardClassInfo : JceStruct
	{
		/// <summary>
		/// iClass and iClassType are separate ints at tags 0 and 1. Their possible values are not
		/// defined in this code.
		/// </summary>
		private int _iClass = 0;

		public int iClass
		{
			get
			{
				return _iClass;
			}
			set
			{
				_iClass = value;
			}
		}

		private int _iClassType = 0;

		public int iClassType
		{
			get
			{
				return _iClassType;
			}
			set
			{
				_iClassType = value;
			}
		}

		private string _sLogo = "";

		public string sLogo
		{
			get
			{
				return _sLogo;
			}
			set
			{
				_sLogo = value;
			}
		}

		private string _sMiniLogo = "";

		public string sMiniLogo
		{
			get
			{
				return _sMiniLogo;
			}
			set
			{
				_sMiniLogo = value;
			}
		}

		private string _sName = "";

		public string sName
		{
			get
			{
				return _sName;
			}
			set
			{
				_sName = value;
			}
		}

		/// <summary>
		/// The ticket numbers for this class and for the next class sit at tags 5 and 7. No code
		/// here compares them or computes one from the other.
		/// </summary>
		private int _iTicketNum = 0;

		public int iTicketNum
		{
			get
			{
				return _iTicketNum;
			}
			set
			{
				_iTicketNum = value;
			}
		}

		private string _sNextClassName = "";

		public string sNextClassName
		{
			get
			{
				return _sNextClassName;
			}
			set
			{
				_sNextClassName = value;
			}
		}

		private int _iNextClassTicketNum = 0;

		public int iNextClassTicketNum
		{
			get
			{
				return _iNextClassTicketNum;
			}
			set
			{
				_iNextClassTicketNum = value;
			}
		}

		/// <summary>
		/// Three optional nested award items at tags 8, 9 and 10. Each starts null and is set,
		/// written and read on its own.
		/// </summary>
		public LotteryAwardItem tGreenBeanAward
		{
			get;
			set;
		}

		public LotteryAwardItem tSpecialAward
		{
			get;
			set;
		}

		public LotteryAwardItem tExtraAward
		{
			get;
			set;
		}

		/// <summary>
		/// Eleven tags, 0 to 10, in declaration order. The three LotteryAwardItem structs come
		/// last.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(iClass, 0);
			_os.Write(iClassType, 1);
			_os.Write(sLogo, 2);
			_os.Write(sMiniLogo, 3);
			_os.Write(sName, 4);
			_os.Write(iTicketNum, 5);
			_os.Write(sNextClassName, 6);
			_os.Write(iNextClassTicketNum, 7);
			_os.Write(tGreenBeanAward, 8);
			_os.Write(tSpecialAward, 9);
			_os.Write(tExtraAward, 10);
		}

		/// <summary>
		/// Reads tags 0 to 10 in the same order as WriteTo. The last three results are cast to
		/// LotteryAwardItem.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			iClass = (int) _is.Read(iClass, 0, false);
			iClassType = (int) _is.Read(iClassType, 1, false);
			sLogo = (string) _is.Read(sLogo, 2, false);
			sMiniLogo = (string) _is.Read(sMiniLogo, 3, false);
			sName = (string) _is.Read(sName, 4, false);
			iTicketNum = (int) _is.Read(iTicketNum, 5, false);
			sNextClassName = (string) _is.Read(sNextClassName, 6, false);
			iNextClassTicketNum = (int) _is.Read(iNextClassTicketNum, 7, false);
			tGreenBeanAward = (LotteryAwardItem) _is.Read(tGreenBeanAward, 8, false);
			tSpecialAward = (LotteryAwardItem) _is.Read(tSpecialAward, 9, false);
			tExtraAward = (LotteryAwardItem) _is.Read(tExtraAward, 10, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iClass, "iClass");
			_ds.Display(iClassType, "iClassType");
			_ds.Display(sLogo, "sLogo");
			_ds.Display(sMiniLogo, "sMiniLogo");
			_ds.Display(sName, "sName");
			_ds.Display(iTicketNum, "iTicketNum");
			_ds.Display(sNextClassName, "sNextClassName");
			_ds.Display(iNextClassTicketNum, "iNextClassTicketNum");
			_ds.Display(tGreenBeanAward, "tGreenBeanAward");
			_ds.Display(tSpecialAward, "tSpecialAward");
			_ds.Display(tExtraAward, "tExtraAward");
		}

	}

//	struct<LotteryAwardInfo>
	public  sealed class LotteryAwardInfo : JceStruct
	{
		private long _lLotteryId = 0L;

		public long lLotteryId
		{
			get
			{
				return _lLotteryId;
			}
			set
			{
				_lLotteryId = value;
			}
		}

		private long _lPid = 0L;

		public long lPid
		{
			get
			{
				return _lPid;
			}
			set
			{
				_lPid = value;
			}
		}

		/// <summary>
		/// Settlement state at tag 2, starting at 0. Its values are not defined here.
		/// </summary>
		private int _iSettleState = 0;

		public int iSettleState
		{
			get
			{
				return _iSettleState;
			}
			set
			{
				_iSettleState = value;
			}
		}

		/// <summary>
		/// Timestamp as a plain long at tag 3. No unit is fixed by this code.
		/// </summary>
		private long _lTimestamp = 0L;

		public long lTimestamp
		{
			get
			{
				return _lTimestamp;
			}
			set
			{
				_lTimestamp = value;
			}
		}

		private int _iAwardUserNum = 0;

		public int iAwardUserNum
		{
			get
			{
				return _iAwardUserNum;
			}
			set
			{
				_iAwardUserNum = value;
			}
		}

		/// <summary>
		/// Per-user award list at tag 5. iAwardUserNum at tag 4 is stored separately and is not
		/// computed from this list's count.
		/// </summary>
		public List<LotteryUserAwardInfo> vInfo
		{
			get;
			set;
		}

		public LotteryAwardClassInfo tCurClassInfo
		{
			get;
			set;
		}

		/// <summary>
		/// Tags 0 to 6. The list is cast to object to select the generic overload, and the nested
		/// class info goes last at tag 6.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(lLotteryId, 0);
			_os.Write(lPid, 1);
			_os.Write(iSettleState, 2);
			_os.Write(lTimestamp, 3);
			_os.Write(iAwardUserNum, 4);
			_os.Write((object) vInfo, 5);
			_os.Write(tCurClassInfo, 6);
		}

		/// <summary>
		/// Reads tags 0 to 6 in WriteTo's order, casting tag 5 to List&lt;LotteryUserAwardInfo&gt;
		/// and tag 6 to LotteryAwardClassInfo.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			lLotteryId = (long) _is.Read(lLotteryId, 0, false);
			lPid = (long) _is.Read(lPid, 1, false);
			iSettleState = (int) _is.Read(iSettleState, 2, false);
			lTimestamp = (long) _is.Read(lTimestamp, 3, false);
			iAwardUserNum = (int) _is.Read(iAwardUserNum, 4, false);
			vInfo = (List<LotteryUserAwardInfo>) _is.Read(vInfo, 5, false);
			tCurClassInfo = (LotteryAwardClassInfo) _is.Read(tCurClassInfo, 6, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lLotteryId, "lLotteryId");
			_ds.Display(lPid, "lPid");
			_ds.Display(iSettleState, "iSettleState");
			_ds.Display(lTimestamp, "lTimestamp");
			_ds.Display(iAwardUserNum, "iAwardUserNum");
			_ds.Display(vInfo, "vInfo");
			_ds.Display(tCurClassInfo, "tCurClassInfo");
		}

	}

//	struct<LotteryAwardItem>
	public  sealed class LotteryAwardItem : JceStruct
	{
		private string _sAwardName = "";

		public string sAwardName
		{
			get
			{
				return _sAwardName;
			}
			set
			{
				_sAwardName = value;
			}
		}

		private string _sAwardLogo = "";

		public string sAwardLogo
		{
			get
			{
				return _sAwardLogo;
			}
			set
			{
				_sAwardLogo = value;
			}
		}

		private int _iAwardUserNum = 0;

		public int iAwardUserNum
		{
			get
			{
				return _iAwardUserNum;
			}
			set
			{
				_iAwardUserNum = value;
			}
		}

		private string _sAwardDesc = "";

		public string sAwardDesc
		{
			get
			{
				return _sAwardDesc;
			}
			set
			{
				_sAwardDesc = value;
			}
		}

		private int _iAwardNum = 0;

		public int iAwardNum
		{
			get
			{
				return _iAwardNum;
			}
			set
			{
				_iAwardNum = value;
			}
		}

		/// <summary>
		/// Starts at -1, unlike every other numeric field in this file, which starts at 0. A fresh
		/// item therefore writes -1 at tag 5, and ReadFrom passes -1 as the current value.
		/// </summary>
		private int _iAwardType = -1;

		public int iAwardType
		{
			get
			{
				return _iAwardType;
			}
			set
			{
				_iAwardType = value;
			}
		}

		/// <summary>
		/// Tags 0 to 5, alternating strings and ints as declared. ReadFrom mirrors them.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(sAwardName, 0);
			_os.Write(sAwardLogo, 1);
			_os.Write(iAwardUserNum, 2);
			_os.Write(sAwardDesc, 3);
			_os.Write(iAwardNum, 4);
			_os.Write(iAwardType, 5);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			sAwardName = (string) _is.Read(sAwardName, 0, false);
			sAwardLogo = (string) _is.Read(sAwardLogo, 1, false);
			iAwardUserNum = (int) _is.Read(iAwardUserNum, 2, false);
			sAwardDesc = (string) _is.Read(sAwardDesc, 3, false);
			iAwardNum = (int) _is.Read(iAwardNum, 4, false);
			iAwardType = (int) _is.Read(iAwardType, 5, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sAwardName, "sAwardName");
			_ds.Display(sAwardLogo, "sAwardLogo");
			_ds.Display(iAwardUserNum, "iAwardUserNum");
			_ds.Display(sAwardDesc, "sAwardDesc");
			_ds.Display(iAwardNum, "iAwardNum");
			_ds.Display(iAwardType, "iAwardType");
		}

	}

//	struct<LotteryData>
	public  sealed class LotteryData : JceStruct
	{
		/// <summary>
		/// Combines the aggregate struct at tag 0 with a list of UserTicketInfo at tag 1. Both are
		/// null until set.
		/// </summary>
		public LotteryAggreData tAggreData
		{
			get;
			set;
		}

		public List<UserTicketInfo> vInfo
		{
			get;
			set;
		}

		/// <summary>
		/// The nested struct is written first, then the list, cast to object to pick the generic
		/// Write overload.
		/// </summary>
		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(tAggreData, 0);
			_os.Write((object) vInfo, 1);
		}

		/// <summary>
		/// Tag 0 is cast to LotteryAggreData and tag 1 to List&lt;UserTicketInfo&gt;.
		/// </summary>
		override public void ReadFrom(JceInputStream _is)
		{
			tAggreData = (LotteryAggreData) _is.Read(tAggreData, 0, false);
			vInfo = (List<UserTicketInfo>) _is.Read(vInfo, 1, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tAggreData, "tAggreData");
			_ds.Display(vInfo, "vInfo");
		}

	}

//	struct<LotteryEndNotice>
	public  sealed class LotteryEndNotice : JceStruct
	{
		/// <summary>
		/// Single long at tag 0. WriteTo, ReadFrom and Display below handle this one field.
		/// </summary>
		private long _lLotteryId = 0L;

		public long lLotteryId
		{
			get
			{
				return _lLotteryId;
			}
			set
			{
				_lLotteryId = value;
			}
		}

		override public void WriteTo(JceOutputStream _os)
		{
			_os.Write(lLotteryId, 0);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			lLotteryId = (long) _is.Read(lLotteryId, 0, false);
		}

		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lLotteryId, "lLotteryId");
		}

	}

//	struct<LotteryExtraAwardInfo>
	public  sealed class LotteryExtraAwardInfo : JceStruct
	{
		/// <summary>
		/// Maps int keys to LotteryAwardItem values. As a Dictionary it holds at most one item per
		/// key, and it is null until set or read.
		/// </summary>
		public Dictionary< int, LotteryAwardItem> mClass2ExtraAward
		{
			get;
			set;
		}

		private int _iExtraAwardMode = 0;

		public int iExtraAwardMode
		{
			get
			{
				return _iExtraAwardMode;
			}
			set
			{
				_iExtraAwardMode = value;
			}
		}

		override public void WriteTo(JceOutputStream _os)
		{
			// The cast to IDictionary makes C# pick the stream's map overload for tag 0. The mode
			// int follows at tag 1.
			_os.Write((System.Collections.IDictionary) mClass2ExtraAward, 0);
			_os.Write(iExtraAwardMode, 1);
		}

		override public void ReadFrom(JceInputStream _is)
		{
			// The map read at tag 0 is cast to Dictionary<int, LotteryAwardItem>. It must match
			// the key and value types written.
			mClass2ExtraAward = (Dictionary< int, LotteryAwardItem>) _is.Read(mClass2ExtraAward, 0, false);
			iExtraAwardMode = (int) _is.Read(iExtraAwardMode, 1, false);
		}

		/// <summary>
		/// Appends the map and then the mode, using the same field names as the properties.
		/// </summary>
		override public void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(mClass2ExtraAward, "mClass2ExtraAward");
			_ds.Display(iExtraAwardMode, "iExtraAwardMode");
		}

	}

}
