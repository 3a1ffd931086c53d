/*
 * Defines small message classes that each derive from JceStruct and carry a few values in the Jce
 * tag-based format: a seek time pair, stream data and status keyed by lPid and a stream name, a
 * start flag with a list of stream names, a codec string and a URL. In every class WriteTo and
 * ReadFrom use the same tag number for each field, so what one side writes the other reads back
 * into the same property. Display prints the fields under their names at the given indent level,
 * in tag order.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace QuaneRex
{
	/// <summary>
	/// Two int fields under tags 0 and 1; a new instance writes 0 for both until they are set.
	/// </summary>
	public sealed class SeekVodNotice : JceStruct
	{
	
		private int _iSeekTime;

		private int _iTotalTime;

		public int iSeekTime
		{
			get
			{
				return _iSeekTime;
			}
			set
			{
				_iSeekTime = value;
			}
		}

		public int iTotalTime
		{
			get
			{
				return _iTotalTime;
			}
			set
			{
				_iTotalTime = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iSeekTime, 0);
			_os.Write(iTotalTime, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the field's current value and false for the required flag, so the
			// stored value is the fallback when the tag is not present.
			iSeekTime = _is.Read(iSeekTime, 0, false);
			iTotalTime = _is.Read(iTotalTime, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _jd = new JceDisplayer(_os, _level);
			_jd.Display(iSeekTime, "iSeekTime");
			_jd.Display(iTotalTime, "iTotalTime");
		}
	
	}

public sealed class SignalStreamData : JceStruct
{
	

	private long _lPid;

	private string _streamName = "";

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

	public string streamName
	{
		get
		{
			return _streamName;
		}
		set
		{
			_streamName = value;
		}
	}

	/// <summary>
	/// Auto-property with no initializer, so it is null on a new instance until it is assigned or
	/// read.
	/// </summary>
	public List<byte> vData
	{
		get; set;
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lPid, 0);
		_os.Write(streamName, 1, false);
		_os.Write(vData, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		lPid = _is.Read(lPid, 0, false);
		streamName = _is.Read(streamName, 1, false);
		// Read returns object here and the cast narrows it back to List<byte>; the cast throws if
		// the returned object is some other type.
		vData = (List<byte>) _is.Read(vData, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _jd = new JceDisplayer(_os, _level);
		_jd.Display(lPid, "lPid");
		_jd.Display(streamName, "streamName");
		_jd.Display(vData, "vData");
	}
	
}

public sealed class SignalStreamInfo : JceStruct
{
	

	private long _lPid;

	/// <summary>
	/// Starts at 1, so an instance that never sets bStart still writes 1 under tag 1, and a read
	/// that falls back keeps 1.
	/// </summary>
	private int _bStart = 1;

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

	public int bStart
	{
		get
		{
			return _bStart;
		}
		set
		{
			_bStart = value;
		}
	}

	public List<string> vStreamNameList
	{
		get; set;
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lPid, 0);
		_os.Write(bStart, 1);
		// The cast to object selects the general Write overload for the list of strings.
		_os.Write((object) vStreamNameList, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		lPid = _is.Read(lPid, 0, false);
		bStart = _is.Read(bStart, 1, false);
		vStreamNameList = (List<string>) _is.Read(vStreamNameList, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _jd = new JceDisplayer(_os, _level);
		_jd.Display(lPid, "lPid");
		_jd.Display(bStart, "bStart");
		_jd.Display(vStreamNameList, "vStreamNameList");
	}
	
}

/// <summary>
/// One int status for the stream named by lPid and streamName, under tags 0 to 2.
/// </summary>
public sealed class SignalStreamStatus : JceStruct
{

	private long _lPid;

	private string _streamName = "";

	private int _status;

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

	public string streamName
	{
		get
		{
			return _streamName;
		}
		set
		{
			_streamName = value;
		}
	}

	public int status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(lPid, 0);
		_os.Write(streamName, 1, false);
		_os.Write(status, 2);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		lPid = _is.Read(lPid, 0, false);
		streamName = _is.Read(streamName, 1, false);
		status = _is.Read(status, 2, false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer _jd = new JceDisplayer(_os, _level);
		_jd.Display(lPid, "lPid");
		_jd.Display(streamName, "streamName");
		_jd.Display(status, "status");
	}

}

	/// <summary>
	/// Single-string message: the codec name travels under tag 0 and starts as the empty string,
	/// not null.
	/// </summary>
	public sealed class StreamCodecInfo : JceStruct
	{
		private string _sStreamCodec = "";

		public string sStreamCodec
		{
			get
			{
				return _sStreamCodec;
			}
			set
			{
				_sStreamCodec = value;
			}
		}


		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sStreamCodec, 0, false);
		}


		public override void ReadFrom(JceInputStream _is)
		{
			sStreamCodec = _is.Read(sStreamCodec, 0, false);
		}


		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(sStreamCodec, "sStreamCodec");
		}
	}


	/// <summary>
	/// Single-string message carrying a URL under tag 0; like the other string fields here it
	/// starts empty rather than null.
	/// </summary>
	public sealed class UpdateLiveVodUrl : JceStruct
	{
		private string _url = "";

		public string url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(url, 0, false);
		}

		
		public override void ReadFrom(JceInputStream _is)
		{
			url = _is.Read(url, 0, false);
		}

		
		public override void Display(StringBuilder _os, int _level)
		{
			new JceDisplayer(_os, _level).Display(url, "url");
		}
	}
}
