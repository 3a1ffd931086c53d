/*
 * Holds a cover entry made of a sequence number, a width, a height and a URL string, encoded as
 * Jce tags 0 to 3. All four members have backing fields, so on a new instance the ints start at
 * zero and the URL is an empty string.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PortraitCover : JceStruct
	{
		public PortraitCover()
		{
		}

		public int seq
		{
			get
			{
				return this._seq;
			}
			set
			{
				this._seq = value;
			}
		}

		public int width
		{
			get
			{
				return this._width;
			}
			set
			{
				this._width = value;
			}
		}

		public int height
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}

		public string url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}

		/// <summary>
		/// The three int tags come first and the URL comes last, matching the order that ReadFrom
		/// and Display use.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.seq, 0);
			_os.Write(this.width, 1);
			_os.Write(this.height, 2);
			_os.Write(this.url, 3, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.seq = _is.Read(this.seq, 0, false);
			this.width = _is.Read(this.width, 1, false);
			this.height = _is.Read(this.height, 2, false);
			this.url = _is.Read(this.url, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.seq, "seq");
			jceDisplayer.Display(this.width, "width");
			jceDisplayer.Display(this.height, "height");
			jceDisplayer.Display(this.url, "url");
		}

		private int _seq;

		private int _width;

		private int _height;

		private string _url = "";
	}
}
