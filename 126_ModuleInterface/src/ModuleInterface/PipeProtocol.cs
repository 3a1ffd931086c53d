/*
 * Defines Jce structs that turn their fields into tagged binary and back. Each WriteTo writes
 * every field under a fixed numeric tag, ReadFrom reads the same tags back, and Display prints the
 * fields by name through JceDisplayer. Because writing and reading use the same tags and types, a
 * struct passed through WriteTo and then ReadFrom of the same type gets every field back.
 * PipeProtocol pairs an id with a byte payload. The other structs carry game, presenter, channel,
 * sound and takeover values. Every read passes false as the required flag, so a tag missing from
 * the input does not stop decoding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	/// <summary>
	/// Three fields under tags 0 to 2. lSignChannel is a long, so C# picks the 64-bit Write and
	/// Read overloads for it and the int ones for the other two.
	/// </summary>
	[Serializable]
	public sealed class OpenAppletWindow : Wup.Jce.JceStruct
	{
		private int _iGameId = 0;
		public int iGameId
		{
			get
			{
				return _iGameId;
			}
			set
			{
				_iGameId = value;
			}
		}
		private int _iGameType = 0;
		public int iGameType
		{
			get
			{
				return _iGameType;
			}
			set
			{
				_iGameType = value;
			}
		}
		private long _lSignChannel = 0;
		public long lSignChannel
		{
			get
			{
				return _lSignChannel;
			}
			set
			{
				_lSignChannel = value;
			}
		}
		/// <summary>
		/// The tag numbers are the wire contract. A reader has to use the same tag for each field,
		/// so renumbering one breaks anything already encoded.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iGameId, 0);
			_os.Write(iGameType, 1);
			_os.Write(lSignChannel, 2);
		}
	
		/// <summary>
		/// Each Read gets the property's current value as its default and type template. With
		/// required set to false, a missing tag returns that value, so a new object keeps 0 for any
		/// absent field.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iGameId = _is.Read(iGameId, 0, false);
			iGameType = _is.Read(iGameType, 1, false);
			lSignChannel = _is.Read(lSignChannel, 2, false);
		}
	
		/// <summary>
		/// Appends each field under its name, in tag order, indented by _level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iGameId, "iGameId");
			_ds.Display(iGameType, "iGameType");
			_ds.Display(lSignChannel, "lSignChannel");
		}
	}//end class OpenAppletWindow

	/// <summary>
	/// /////////////////////////Process->C#
	/// </summary>
	[Serializable]
	public sealed class PipeProtocol : Wup.Jce.JceStruct
	{
		private int _iProtocolId = 0;
		public int iProtocolId
		{
			get
			{
				return _iProtocolId;
			}
			set
			{
				_iProtocolId = value;
			}
		}
		/// <summary>
		/// An auto-property with no initializer, so it stays null until it is assigned or filled by
		/// ReadFrom.
		/// </summary>
		public List<byte> vData { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iProtocolId, 0);
			_os.Write(vData, 1);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iProtocolId = _is.Read(iProtocolId, 0, false);
			// The existing list, which is null on a new object, goes in as the default for tag 1.
			// The result is cast back to List<byte>.
			vData = (List<byte>)_is.Read(vData, 1, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iProtocolId, "iProtocolId");
			_ds.Display(vData, "vData");
		}
	}//end class PipeProtocol

	/// <summary>
	/// Nine fields under tags 0 to 8. The two booleans start as true, so input that lacks tag 5 or
	/// tag 8 decodes them as true, not false.
	/// </summary>
	[Serializable]
	public sealed class PresenterIDInfo : Wup.Jce.JceStruct
	{
		private long _lUid = 0;
		public long lUid
		{
			get
			{
				return _lUid;
			}
			set
			{
				_lUid = value;
			}
		}
		private long _lTid = 0;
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
		private long _lSid = 0;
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
		private long _lRoomId = 0;
		public long lRoomId
		{
			get
			{
				return _lRoomId;
			}
			set
			{
				_lRoomId = value;
			}
		}
		private long _lYYIM = 0;
		public long lYYIM
		{
			get
			{
				return _lYYIM;
			}
			set
			{
				_lYYIM = value;
			}
		}
		/// <summary>
		/// Defaults to true, unlike the numeric fields, which all start at 0.
		/// </summary>
		private bool _bHasVideo = true;
		public bool bHasVideo
		{
			get
			{
				return _bHasVideo;
			}
			set
			{
				_bHasVideo = value;
			}
		}
		private long _lSourceType = 0;
		public long lSourceType
		{
			get
			{
				return _lSourceType;
			}
			set
			{
				_lSourceType = value;
			}
		}
		private long _lGameId = 0;
		public long lGameId
		{
			get
			{
				return _lGameId;
			}
			set
			{
				_lGameId = value;
			}
		}
		private bool _bIsLiving = true;
		public bool bIsLiving
		{
			get
			{
				return _bIsLiving;
			}
			set
			{
				_bIsLiving = value;
			}
		}
		/// <summary>
		/// Writes tags 0 through 8 in field order. ReadFrom below uses the same order and numbers,
		/// and the two must change together.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(lUid, 0);
			_os.Write(lTid, 1);
			_os.Write(lSid, 2);
			_os.Write(lRoomId, 3);
			_os.Write(lYYIM, 4);
			_os.Write(bHasVideo, 5);
			_os.Write(lSourceType, 6);
			_os.Write(lGameId, 7);
			_os.Write(bIsLiving, 8);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			lUid = _is.Read(lUid, 0, false);
			lTid = _is.Read(lTid, 1, false);
			lSid = _is.Read(lSid, 2, false);
			lRoomId = _is.Read(lRoomId, 3, false);
			lYYIM = _is.Read(lYYIM, 4, false);
			bHasVideo = _is.Read(bHasVideo, 5, false);
			lSourceType = _is.Read(lSourceType, 6, false);
			lGameId = _is.Read(lGameId, 7, false);
			bIsLiving = _is.Read(bIsLiving, 8, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lUid, "lUid");
			_ds.Display(lTid, "lTid");
			_ds.Display(lSid, "lSid");
			_ds.Display(lRoomId, "lRoomId");
			_ds.Display(lYYIM, "lYYIM");
			_ds.Display(bHasVideo, "bHasVideo");
			_ds.Display(lSourceType, "lSourceType");
			_ds.Display(lGameId, "lGameId");
			_ds.Display(bIsLiving, "bIsLiving");
		}
	}//end class PresenterIDInfo

	/// <summary>
	/// Tags here start at 1, and tag 0 is never written or read. A peer has to encode lTid, lSid
	/// and iRegState under tags 1, 2 and 3.
	/// </summary>
	[Serializable]
	public sealed class RegChannelMsg : Wup.Jce.JceStruct
	{
		private long _lTid = 0;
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
		private long _lSid = 0;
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
		private int _iRegState = 0;
		public int iRegState
		{
			get
			{
				return _iRegState;
			}
			set
			{
				_iRegState = value;
			}
		}
		/// <summary>
		/// Writes tag 1 first because no field uses tag 0.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(lTid, 1);
			_os.Write(lSid, 2);
			_os.Write(iRegState, 3);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			lTid = _is.Read(lTid, 1, false);
			lSid = _is.Read(lSid, 2, false);
			iRegState = _is.Read(iRegState, 3, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lTid, "lTid");
			_ds.Display(lSid, "lSid");
			_ds.Display(iRegState, "iRegState");
		}
	}//end class RegChannelMsg

	/// <summary>
	/// Three int values under tags 0 to 2, each defaulting to 0 when its tag is absent on read.
	/// </summary>
	[Serializable]
	public sealed class SoundValue : Wup.Jce.JceStruct
	{
		private int _iMicValue = 0;
		public int iMicValue
		{
			get
			{
				return _iMicValue;
			}
			set
			{
				_iMicValue = value;
			}
		}
		private int _iSoundValue = 0;
		public int iSoundValue
		{
			get
			{
				return _iSoundValue;
			}
			set
			{
				_iSoundValue = value;
			}
		}
		private int _iKalaokValue = 0;
		public int iKalaokValue
		{
			get
			{
				return _iKalaokValue;
			}
			set
			{
				_iKalaokValue = value;
			}
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iMicValue, 0);
			_os.Write(iSoundValue, 1);
			_os.Write(iKalaokValue, 2);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iMicValue = _is.Read(iMicValue, 0, false);
			iSoundValue = _is.Read(iSoundValue, 1, false);
			iKalaokValue = _is.Read(iKalaokValue, 2, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iMicValue, "iMicValue");
			_ds.Display(iSoundValue, "iSoundValue");
			_ds.Display(iKalaokValue, "iKalaokValue");
		}
	}//end class SoundValue

	/// <summary>
	/// Holds a result code under tag 0, a byte payload under tag 1 and a flag under tag 2. The flag
	/// defaults to true when tag 2 is missing.
	/// </summary>
	[Serializable]
	public sealed class TakeOverResult : Wup.Jce.JceStruct
	{
		private int _iCode = 0;
		public int iCode
		{
			get
			{
				return _iCode;
			}
			set
			{
				_iCode = value;
			}
		}
		/// <summary>
		/// Null until it is assigned or read, like vData in PipeProtocol.
		/// </summary>
		public List<byte> vTakeOverRsp { get; set; }
		private bool _bHasVideo = true;
		public bool bHasVideo
		{
			get
			{
				return _bHasVideo;
			}
			set
			{
				_bHasVideo = value;
			}
		}
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			_os.Write(vTakeOverRsp, 1);
			_os.Write(bHasVideo, 2);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
			// The current list is passed as the default for tag 1, and the result is cast back to
			// List<byte>.
			vTakeOverRsp = (List<byte>)_is.Read(vTakeOverRsp, 1, false);
			bHasVideo = _is.Read(bHasVideo, 2, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iCode, "iCode");
			_ds.Display(vTakeOverRsp, "vTakeOverRsp");
			_ds.Display(bHasVideo, "bHasVideo");
		}
	}//end class TakeOverResult
}
