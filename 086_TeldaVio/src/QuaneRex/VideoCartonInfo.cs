/*
 * Holds a record of a lPid, a URL, two flags that start as true, a frame rate and a sRenderFrames
 * string, and serialises it to and from a JCE stream under tags 0 to 5. WriteTo and ReadFrom must
 * use the same tag for each field, and Display prints every field by name into a StringBuilder.
 */
using Wup.Jce;

namespace QuaneRex
{
	public sealed class VideoCartonInfo : JceStruct
	{
		private long _lPid;
		/// <summary>
		/// Both strings start empty rather than null, so WriteTo has a value to write even when the
		/// setter is never called.
		/// </summary>
		private string _sUrl = "";
		private bool _bVideoCarton = true;
		private bool _bP2P = true;
		private int _frameRate;
		private string _sRenderFrames = "";

		/// <summary>
		/// Property lPid
		/// </summary>
		public long lPid
		{
			get{ return _lPid;}
			set{ _lPid = value;}
		}

		/// <summary>
		/// Property sUrl
		/// </summary>
		public string sUrl
		{
			get{ return _sUrl;}
			set{ _sUrl = value;}
		}

		/// <summary>
		/// Property bVideoCarton
		/// </summary>
		public bool bVideoCarton
		{
			get{ return _bVideoCarton;}
			set{ _bVideoCarton = value;}
		}

		/// <summary>
		/// Property bP2P
		/// </summary>
		public bool bP2P
		{
			get{ return _bP2P;}
			set{ _bP2P = value;}
		}

		/// <summary>
		/// Property frameRate
		/// </summary>
		public int frameRate
		{
			get{ return _frameRate;}
			set{ _frameRate = value;}
		}

		/// <summary>
		/// Property sRenderFrames
		/// </summary>
		public string sRenderFrames
		{
			get{ return _sRenderFrames;}
			set{ _sRenderFrames = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this._lPid, 0);
			_os.Write(this._sUrl, 1, true);
			_os.Write(this._bVideoCarton, 2);
			_os.Write(this._bP2P, 3);
			_os.Write(this._frameRate, 4);
			_os.Write(this._sRenderFrames, 5, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// All six reads pass false as the last argument and the field's current value as the
			// first, and they follow the same tag order, 0 to 5, that WriteTo uses.
			this._lPid = _is.Read(this._lPid, 0, false);
			this._sUrl = _is.Read(this._sUrl, 1, false);
			this._bVideoCarton = _is.Read(this._bVideoCarton, 2, false);
			this._bP2P = _is.Read(this._bP2P, 3, false);
			this._frameRate = _is.Read(this._frameRate, 4, false);
			this._sRenderFrames = _is.Read(this._sRenderFrames, 5, false);
		}

		public override void Display(System.Text.StringBuilder _os, int _level)
		{
            JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this._lPid, "lPid");
			_ds.Display(this._sUrl, "sUrl");
			_ds.Display(this._bVideoCarton, "bVideoCarton");
			_ds.Display(this._bP2P, "bP2P");
			_ds.Display(this._frameRate, "frameRate");
			_ds.Display(this._sRenderFrames, "sRenderFrames");
		}
	}
} // QuaneRex
