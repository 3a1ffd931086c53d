/*
 * Defines small message types that turn their properties into a Jce stream by numbered tags, read
 * them back from one, and print them for debugging. Each class follows the same pattern. WriteTo
 * writes each property under a fixed tag that starts at 0, ReadFrom reads the same tags in the
 * same order into the same properties, and Display prints name and value pairs through
 * JceDisplayer. The tag numbers are the wire contract: WriteTo and ReadFrom must give each field
 * the same number, and any peer must use those numbers too. Reads are not required and pass the
 * current value as the fallback, so a field missing from the stream keeps whatever the instance
 * already held.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace ModuleInterface
{
	/// <summary>
	/// Holds three integers at tags 0, 1 and 2. For example, iMicValue 5, iSoundValue 7 and
	/// iKalaokValue 0 are written as tag 0 = 5, tag 1 = 7 and tag 2 = 0, and they are read back
	/// into the same properties.
	/// </summary>
	public sealed class SoundValue : Wup.Jce.JceStruct
	{
		private int _iMicValue;

		private int _iSoundValue;

		private int _iKalaokValue;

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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iMicValue, 0);
			_os.Write(iSoundValue, 1);
			_os.Write(iKalaokValue, 2);
		}

		/// <summary>
		/// If the incoming stream holds only tag 0, iSoundValue and iKalaokValue keep the values
		/// the instance had before the call; they are not reset to zero.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			iMicValue = _is.Read(iMicValue, 0, false);
			iSoundValue = _is.Read(iSoundValue, 1, false);
			iKalaokValue = _is.Read(iKalaokValue, 2, false);
		}

		/// <summary>
		/// The labels passed to JceDisplayer are the property names, so the debug text names each
		/// field the way the code does.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iMicValue, "iMicValue");
			_ds.Display(iSoundValue, "iSoundValue");
			_ds.Display(iKalaokValue, "iKalaokValue");
		}
	}

	/// <summary>
	/// Holds two integers, at tags 0 and 1, and ReadFrom reads them in the same order that WriteTo
	/// writes them.
	/// </summary>
	public sealed class StartBeginLiveReq : Wup.Jce.JceStruct
	{
		private int _iRet;

		private int _iSourceType;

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

		public int iSourceType
		{
			get
			{
				return _iSourceType;
			}
			set
			{
				_iSourceType = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
			_os.Write(iSourceType, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
			iSourceType = _is.Read(iSourceType, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
			_ds.Display(iSourceType, "iSourceType");
		}
	}

	/// <summary>
	/// The backing field for sMsg is set to an empty string at the bottom of the class, so sMsg is
	/// not null until a caller assigns null.
	/// </summary>
	public sealed class StartBeginLiveRsp : Wup.Jce.JceStruct
	{
		private int _iRet;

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

		public string sMsg
		{
			get
			{
				return _sMsg;
			}
			set
			{
				_sMsg = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
			_os.Write(sMsg, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
			sMsg = _is.Read(sMsg, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
			_ds.Display(sMsg, "sMsg");
		}

		private string _sMsg = @"";
	}

	/// <summary>
	/// Holds a single integer under tag 0, with no other fields.
	/// </summary>
	public sealed class StopLiveReq : Wup.Jce.JceStruct
	{
		private int _iRet;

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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
		}
	}

	/// <summary>
	/// vTakeOverRsp has no initializer, so it stays null until it is set or read. bHasVideo starts
	/// as true, so on a new instance, reading a stream that lacks tag 2 leaves it true.
	/// </summary>
	public sealed class TakeOverResult : Wup.Jce.JceStruct
	{
		private int _iCode;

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

		public List<byte> vTakeOverRsp { get; set; }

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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iCode, 0);
			_os.Write(vTakeOverRsp, 1);
			_os.Write(bHasVideo, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iCode = _is.Read(iCode, 0, false);
			// The current list, which may be null, is passed as the fallback, and the object that
			// Read returns is cast to List<byte>.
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

		private bool _bHasVideo = true;
	}

	/// <summary>
	/// Carries two strings, at tags 0 and 1, that both start empty, and a byte list at tag 2 that
	/// starts as null.
	/// </summary>
	public sealed class TransToLive : Wup.Jce.JceStruct
	{
		public string context
		{
			get
			{
				return _context;
			}
			set
			{
				_context = value;
			}
		}

		public string value
		{
			get
			{
				return _value;
			}
			set
			{
				// Inside this setter, value is the setter's implicit parameter and not the
				// property of the same name, so this line stores the incoming string in _value.
				_value = value;
			}
		}

		public List<byte> param { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(context, 0, false);
			// Outside the setter, value refers to the property, so this line writes the stored
			// string under tag 1.
			_os.Write(value, 1, false);
			_os.Write(param, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			context = _is.Read(context, 0, false);
			value = _is.Read(value, 1, false);
			param = (List<byte>)_is.Read(param, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(context, "context");
			_ds.Display(value, "value");
			_ds.Display(param, "param");
		}
		private string _context = @"";

		private string _value = @"";
	}

	/// <summary>
	/// Like StopLiveReq, this holds one integer under tag 0.
	/// </summary>
	public sealed class TVGameReq : Wup.Jce.JceStruct
	{
		private int _iRet;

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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iRet, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iRet = _is.Read(iRet, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iRet, "iRet");
		}
	}

	/// <summary>
	/// Holds two lists of long, at tags 0 and 1. Nothing here checks that the two lists have the
	/// same length.
	/// </summary>
	public sealed class UserSoundValue : Wup.Jce.JceStruct
	{
		public List<long> vUid { get; set; }

		public List<long> vVolume { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			// The cast to object makes the compiler pick the general object overload of Write for
			// each list.
			_os.Write((object)vUid, 0);
			_os.Write((object)vVolume, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vUid = (List<long>)_is.Read(vUid, 0, false);
			vVolume = (List<long>)_is.Read(vVolume, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vUid, "vUid");
			_ds.Display(vVolume, "vVolume");
		}
	}

	/// <summary>
	/// Holds one string under tag 0; it starts empty and is not null unless a caller assigns null.
	/// </summary>
	public sealed class UserStreamName : Wup.Jce.JceStruct
	{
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

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sName, 0, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sName = _is.Read(sName, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sName, "sName");
		}

		private string _sName = @"";
	}

	/// <summary>
	/// Holds seven fields. bHasVideo is at tag 0 and starts as true, and the six integers follow at
	/// tags 1 through 6.
	/// </summary>
	public sealed class VideoWidget : Wup.Jce.JceStruct
	{
		private int _x;

		private int _y;

		private int _with;

		private int _height;

		private int _hWnd;

		private int _iMessage;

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

		public int x
		{
			get
			{
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		public int y
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		}

		public int with
		{
			get
			{
				return _with;
			}
			set
			{
				_with = value;
			}
		}

		public int height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

		public int hWnd
		{
			get
			{
				return _hWnd;
			}
			set
			{
				_hWnd = value;
			}
		}

		public int iMessage
		{
			get
			{
				return _iMessage;
			}
			set
			{
				_iMessage = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// ReadFrom uses this same numbering, so a new field needs a new tag (7 or higher);
			// renumbering the existing tags would break peers that read this stream.
			_os.Write(bHasVideo, 0);
			_os.Write(x, 1);
			_os.Write(y, 2);
			_os.Write(with, 3);
			_os.Write(height, 4);
			_os.Write(hWnd, 5);
			_os.Write(iMessage, 6);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			bHasVideo = _is.Read(bHasVideo, 0, false);
			x = _is.Read(x, 1, false);
			y = _is.Read(y, 2, false);
			with = _is.Read(with, 3, false);
			height = _is.Read(height, 4, false);
			hWnd = _is.Read(hWnd, 5, false);
			iMessage = _is.Read(iMessage, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(bHasVideo, "bHasVideo");
			_ds.Display(x, "x");
			_ds.Display(y, "y");
			_ds.Display(with, "with");
			_ds.Display(height, "height");
			_ds.Display(hWnd, "hWnd");
			_ds.Display(iMessage, "iMessage");
		}

		private bool _bHasVideo = true;
	}

	/// <summary>
	/// Holds one integer, iVolume, under tag 0.
	/// </summary>
	public sealed class VolumeValue : Wup.Jce.JceStruct
	{
		private int _iVolume;

		public int iVolume
		{
			get
			{
				return _iVolume;
			}
			set
			{
				_iVolume = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iVolume, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			iVolume = _is.Read(iVolume, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iVolume, "iVolume");
		}
	}
}
