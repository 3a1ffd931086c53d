/*
 * Holds the fields of one live-start notice as a Jce struct: 35 private fields, each exposed
 * through a plain get/set property. WriteTo emits every field under its own tag, from 0 to 34 in
 * declaration order. ReadFrom reads the same tags back into the same fields, and Display prints
 * each field next to its name through a JceDisplayer. The three methods share nothing but the
 * private fields. The tag numbers, and the type written under each tag, are the contract with
 * whatever reads or writes the stream, so WriteTo and ReadFrom have to be changed together.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	/// <summary>
	/// Sealed subclass of JceStruct that overrides WriteTo, ReadFrom and Display; it has no
	/// constructor or logic beyond the field defaults below.
	/// </summary>
	public sealed class BeginLiveNotice : JceStruct
	{
		/// <summary>
		/// Scalar fields start at 0 and strings at "", so a freshly built notice serializes those
		/// values for every field the caller never sets.
		/// </summary>
		long _lPresenterUid = 0;
		int _iGameId = 0;
		string _sGameName = "";
		int _iRandomRange = 0;
		int _iStreamType = 0;
		/// <summary>
		/// The three collection fields start as null, and nothing in this class allocates them.
		/// Callers must expect null from vStreamInfo, vCdnList, vMultiStreamInfo and mMiscInfo
		/// until something sets them or a read fills them.
		/// </summary>
		System.Collections.Generic.List<StreamInfo> _vStreamInfo = null;
		System.Collections.Generic.List<string> _vCdnList = null;
		long _lLiveId = 0;
		int _iPCDefaultBitRate = 0;
		int _iWebDefaultBitRate = 0;
		int _iMobileDefaultBitRate = 0;
		long _lMultiStreamFlag = 0;
		string _sNick = "";
		long _lYYId = 0;
		long _lAttendeeCount = 0;
		int _iCodecType = 0;
		int _iScreenType = 0;
		System.Collections.Generic.List<MultiStreamInfo> _vMultiStreamInfo = null;
		string _sLiveDesc = "";
		long _lLiveCompatibleFlag = 0;
		string _sAvatarUrl = "";
		int _iSourceType = 0;
		string _sSubchannelName = "";
		string _sVideoCaptureUrl = "";
		int _iStartTime = 0;
		long _lChannelId = 0;
		long _lSubChannelId = 0;
		string _sLocation = "";
		int _iCdnPolicyLevel = 0;
		int _iGameType = 0;
		/// <summary>
		/// String-to-string map written and read under tag 30; it is null until set, like the
		/// lists.
		/// </summary>
		System.Collections.Generic.Dictionary<string, string> _mMiscInfo = null;
		int _iShortChannel = 0;
		int _iRoomId = 0;
		/// <summary>
		/// Despite the b prefix this is an int, not a bool, and it is written and read as an int
		/// under tag 33.
		/// </summary>
		int _bIsRoomSecret = 0;
		int _iHashPolicy = 0;
		/// <summary>
		/// Every property here is a bare pass-through to its field, with no validation or copying.
		/// Setting a string property to null stores null, and that null reaches WriteTo unchanged.
		/// </summary>
		public long lPresenterUid
		{
			get{return _lPresenterUid;}
			set{_lPresenterUid = value;}
		}
		public int iGameId
		{
			get{return _iGameId;}
			set{_iGameId = value;}
		}
		public string sGameName
		{
			get{return _sGameName;}
			set{_sGameName = value;}
		}
		public int iRandomRange
		{
			get{return _iRandomRange;}
			set{_iRandomRange = value;}
		}
		public int iStreamType
		{
			get{return _iStreamType;}
			set{_iStreamType = value;}
		}
		/// <summary>
		/// The getter hands out the stored list itself, so items a caller adds to it are included
		/// the next time WriteTo runs.
		/// </summary>
		public System.Collections.Generic.List<StreamInfo> vStreamInfo
		{
			get{return _vStreamInfo;}
			set{_vStreamInfo = value;}
		}
		public System.Collections.Generic.List<string> vCdnList
		{
			get{return _vCdnList;}
			set{_vCdnList = value;}
		}
		public long lLiveId
		{
			get{return _lLiveId;}
			set{_lLiveId = value;}
		}
		public int iPCDefaultBitRate
		{
			get{return _iPCDefaultBitRate;}
			set{_iPCDefaultBitRate = value;}
		}
		public int iWebDefaultBitRate
		{
			get{return _iWebDefaultBitRate;}
			set{_iWebDefaultBitRate = value;}
		}
		public int iMobileDefaultBitRate
		{
			get{return _iMobileDefaultBitRate;}
			set{_iMobileDefaultBitRate = value;}
		}
		public long lMultiStreamFlag
		{
			get{return _lMultiStreamFlag;}
			set{_lMultiStreamFlag = value;}
		}
		public string sNick
		{
			get{return _sNick;}
			set{_sNick = value;}
		}
		public long lYYId
		{
			get{return _lYYId;}
			set{_lYYId = value;}
		}
		public long lAttendeeCount
		{
			get{return _lAttendeeCount;}
			set{_lAttendeeCount = value;}
		}
		public int iCodecType
		{
			get{return _iCodecType;}
			set{_iCodecType = value;}
		}
		public int iScreenType
		{
			get{return _iScreenType;}
			set{_iScreenType = value;}
		}
		public System.Collections.Generic.List<MultiStreamInfo> vMultiStreamInfo
		{
			get{return _vMultiStreamInfo;}
			set{_vMultiStreamInfo = value;}
		}
		public string sLiveDesc
		{
			get{return _sLiveDesc;}
			set{_sLiveDesc = value;}
		}
		public long lLiveCompatibleFlag
		{
			get{return _lLiveCompatibleFlag;}
			set{_lLiveCompatibleFlag = value;}
		}
		public string sAvatarUrl
		{
			get{return _sAvatarUrl;}
			set{_sAvatarUrl = value;}
		}
		public int iSourceType
		{
			get{return _iSourceType;}
			set{_iSourceType = value;}
		}
		public string sSubchannelName
		{
			get{return _sSubchannelName;}
			set{_sSubchannelName = value;}
		}
		public string sVideoCaptureUrl
		{
			get{return _sVideoCaptureUrl;}
			set{_sVideoCaptureUrl = value;}
		}
		public int iStartTime
		{
			get{return _iStartTime;}
			set{_iStartTime = value;}
		}
		public long lChannelId
		{
			get{return _lChannelId;}
			set{_lChannelId = value;}
		}
		public long lSubChannelId
		{
			get{return _lSubChannelId;}
			set{_lSubChannelId = value;}
		}
		public string sLocation
		{
			get{return _sLocation;}
			set{_sLocation = value;}
		}
		public int iCdnPolicyLevel
		{
			get{return _iCdnPolicyLevel;}
			set{_iCdnPolicyLevel = value;}
		}
		public int iGameType
		{
			get{return _iGameType;}
			set{_iGameType = value;}
		}
		public System.Collections.Generic.Dictionary<string, string> mMiscInfo
		{
			get{return _mMiscInfo;}
			set{_mMiscInfo = value;}
		}
		public int iShortChannel
		{
			get{return _iShortChannel;}
			set{_iShortChannel = value;}
		}
		public int iRoomId
		{
			get{return _iRoomId;}
			set{_iRoomId = value;}
		}
		public int bIsRoomSecret
		{
			get{return _bIsRoomSecret;}
			set{_bIsRoomSecret = value;}
		}
		public int iHashPolicy
		{
			get{return _iHashPolicy;}
			set{_iHashPolicy = value;}
		}
		/// <summary>
		/// Writes the fields in tag order 0 to 34. Each tag here must match the tag ReadFrom uses
		/// for the same field, or values land in the wrong fields on the other side.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(_lPresenterUid, 0);
			_os.Write(_iGameId, 1);
			// String writes pass an extra true argument that the numeric and collection writes do
			// not; new string fields should follow the same form so they are written the same way.
			_os.Write(_sGameName, 2, true);
			_os.Write(_iRandomRange, 3);
			_os.Write(_iStreamType, 4);
			// The cast to object makes C# overload resolution pick the object overload of Write
			// for this list; tags 6 and 17 use the same pattern.
			_os.Write((object)_vStreamInfo, 5);
			_os.Write((object)_vCdnList, 6);
			_os.Write(_lLiveId, 7);
			_os.Write(_iPCDefaultBitRate, 8);
			_os.Write(_iWebDefaultBitRate, 9);
			_os.Write(_iMobileDefaultBitRate, 10);
			_os.Write(_lMultiStreamFlag, 11);
			_os.Write(_sNick, 12, true);
			_os.Write(_lYYId, 13);
			_os.Write(_lAttendeeCount, 14);
			_os.Write(_iCodecType, 15);
			_os.Write(_iScreenType, 16);
			_os.Write((object)_vMultiStreamInfo, 17);
			_os.Write(_sLiveDesc, 18, true);
			_os.Write(_lLiveCompatibleFlag, 19);
			_os.Write(_sAvatarUrl, 20, true);
			_os.Write(_iSourceType, 21);
			_os.Write(_sSubchannelName, 22, true);
			_os.Write(_sVideoCaptureUrl, 23, true);
			_os.Write(_iStartTime, 24);
			_os.Write(_lChannelId, 25);
			_os.Write(_lSubChannelId, 26);
			_os.Write(_sLocation, 27, true);
			_os.Write(_iCdnPolicyLevel, 28);
			_os.Write(_iGameType, 29);
			// The cast to the non-generic IDictionary selects the dictionary overload of Write for
			// the string map at tag 30.
			_os.Write((System.Collections.IDictionary)_mMiscInfo, 30);
			_os.Write(_iShortChannel, 31);
			_os.Write(_iRoomId, 32);
			_os.Write(_bIsRoomSecret, 33);
			_os.Write(_iHashPolicy, 34);
		}
		/// <summary>
		/// Each Read call gets the field's current value, its tag and a false flag, and the result
		/// is assigned back to the field. With the false flag, a tag missing from the input leaves
		/// the value that was passed in, so defaults or earlier values survive a partial message.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			_lPresenterUid = _is.Read(_lPresenterUid, 0, false);
			_iGameId = _is.Read(_iGameId, 1, false);
			_sGameName = _is.Read(_sGameName, 2, false);
			_iRandomRange = _is.Read(_iRandomRange, 3, false);
			_iStreamType = _is.Read(_iStreamType, 4, false);
			// The generic Read is given the exact List<StreamInfo> type, and its result is cast
			// back to that type before it is stored.
			_vStreamInfo = (System.Collections.Generic.List<StreamInfo>)_is.Read<System.Collections.Generic.List<StreamInfo>>(_vStreamInfo, 5, false);
			_vCdnList = (System.Collections.Generic.List<string>)_is.Read<System.Collections.Generic.List<string>>(_vCdnList, 6, false);
			_lLiveId = _is.Read(_lLiveId, 7, false);
			_iPCDefaultBitRate = _is.Read(_iPCDefaultBitRate, 8, false);
			_iWebDefaultBitRate = _is.Read(_iWebDefaultBitRate, 9, false);
			_iMobileDefaultBitRate = _is.Read(_iMobileDefaultBitRate, 10, false);
			_lMultiStreamFlag = _is.Read(_lMultiStreamFlag, 11, false);
			_sNick = _is.Read(_sNick, 12, false);
			_lYYId = _is.Read(_lYYId, 13, false);
			_lAttendeeCount = _is.Read(_lAttendeeCount, 14, false);
			_iCodecType = _is.Read(_iCodecType, 15, false);
			_iScreenType = _is.Read(_iScreenType, 16, false);
			_vMultiStreamInfo = (System.Collections.Generic.List<MultiStreamInfo>)_is.Read<System.Collections.Generic.List<MultiStreamInfo>>(_vMultiStreamInfo, 17, false);
			_sLiveDesc = _is.Read(_sLiveDesc, 18, false);
			_lLiveCompatibleFlag = _is.Read(_lLiveCompatibleFlag, 19, false);
			_sAvatarUrl = _is.Read(_sAvatarUrl, 20, false);
			_iSourceType = _is.Read(_iSourceType, 21, false);
			_sSubchannelName = _is.Read(_sSubchannelName, 22, false);
			_sVideoCaptureUrl = _is.Read(_sVideoCaptureUrl, 23, false);
			_iStartTime = _is.Read(_iStartTime, 24, false);
			_lChannelId = _is.Read(_lChannelId, 25, false);
			_lSubChannelId = _is.Read(_lSubChannelId, 26, false);
			_sLocation = _is.Read(_sLocation, 27, false);
			_iCdnPolicyLevel = _is.Read(_iCdnPolicyLevel, 28, false);
			_iGameType = _is.Read(_iGameType, 29, false);
			// The map comes back through the generic Read with Dictionary<string, string> as its
			// type argument and is cast to match the field.
			_mMiscInfo = (System.Collections.Generic.Dictionary<string, string>)_is.Read<System.Collections.Generic.Dictionary<string, string>>(_mMiscInfo, 30, false);
			_iShortChannel = _is.Read(_iShortChannel, 31, false);
			_iRoomId = _is.Read(_iRoomId, 32, false);
			_bIsRoomSecret = _is.Read(_bIsRoomSecret, 33, false);
			_iHashPolicy = _is.Read(_iHashPolicy, 34, false);
		}
		/// <summary>
		/// Builds a readable dump into the caller's StringBuilder, with _level passed to the
		/// JceDisplayer; each line pairs a value with its property name, in the same order as the
		/// tags.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(_lPresenterUid, "lPresenterUid");
			_ds.Display(_iGameId, "iGameId");
			_ds.Display(_sGameName, "sGameName");
			_ds.Display(_iRandomRange, "iRandomRange");
			_ds.Display(_iStreamType, "iStreamType");
			// Lists go through the single-type-argument Display overload, and the map at the end
			// goes through the two-argument Display<string, string> form.
			_ds.Display<StreamInfo>(_vStreamInfo, "vStreamInfo");
			_ds.Display<string>(_vCdnList, "vCdnList");
			_ds.Display(_lLiveId, "lLiveId");
			_ds.Display(_iPCDefaultBitRate, "iPCDefaultBitRate");
			_ds.Display(_iWebDefaultBitRate, "iWebDefaultBitRate");
			_ds.Display(_iMobileDefaultBitRate, "iMobileDefaultBitRate");
			_ds.Display(_lMultiStreamFlag, "lMultiStreamFlag");
			_ds.Display(_sNick, "sNick");
			_ds.Display(_lYYId, "lYYId");
			_ds.Display(_lAttendeeCount, "lAttendeeCount");
			_ds.Display(_iCodecType, "iCodecType");
			_ds.Display(_iScreenType, "iScreenType");
			_ds.Display<MultiStreamInfo>(_vMultiStreamInfo, "vMultiStreamInfo");
			_ds.Display(_sLiveDesc, "sLiveDesc");
			_ds.Display(_lLiveCompatibleFlag, "lLiveCompatibleFlag");
			_ds.Display(_sAvatarUrl, "sAvatarUrl");
			_ds.Display(_iSourceType, "iSourceType");
			_ds.Display(_sSubchannelName, "sSubchannelName");
			_ds.Display(_sVideoCaptureUrl, "sVideoCaptureUrl");
			_ds.Display(_iStartTime, "iStartTime");
			_ds.Display(_lChannelId, "lChannelId");
			_ds.Display(_lSubChannelId, "lSubChannelId");
			_ds.Display(_sLocation, "sLocation");
			_ds.Display(_iCdnPolicyLevel, "iCdnPolicyLevel");
			_ds.Display(_iGameType, "iGameType");
			_ds.Display<string, string>(_mMiscInfo, "mMiscInfo");
			_ds.Display(_iShortChannel, "iShortChannel");
			_ds.Display(_iRoomId, "iRoomId");
			_ds.Display(_bIsRoomSecret, "bIsRoomSecret");
			_ds.Display(_iHashPolicy, "iHashPolicy");
		}
	}
}
