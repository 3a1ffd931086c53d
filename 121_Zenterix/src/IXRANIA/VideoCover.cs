/*
 * Holds a set of cover image strings for one video, serialized as string tags 0 to 6. These are a
 * base cover, three numbered variants, tuijianCover, the original cover and a first-frame cover.
 * Every field is a string, so WriteTo passes the extra true argument on all seven writes. ReadFrom
 * and Display follow the same tag order.
 */
using Wup.Jce;
using System.Text;

namespace IXRANIA
{
	public sealed class VideoCover : JceStruct
	{
		public string cover
		{
			get
			{
				return this._cover;
			}
			set
			{
				this._cover = value;
			}
		}

		/// <summary>
		/// The code does not use the number in this name; each variant is just another string under
		/// its own tag, from 1 to 3.
		/// </summary>
		public string cover320
		{
			get
			{
				return this._cover320;
			}
			set
			{
				this._cover320 = value;
			}
		}

		public string cover375
		{
			get
			{
				return this._cover375;
			}
			set
			{
				this._cover375 = value;
			}
		}

		public string cover640
		{
			get
			{
				return this._cover640;
			}
			set
			{
				this._cover640 = value;
			}
		}

		public string tuijianCover
		{
			get
			{
				return this._tuijianCover;
			}
			set
			{
				this._tuijianCover = value;
			}
		}

		public string originCover
		{
			get
			{
				return this._originCover;
			}
			set
			{
				this._originCover = value;
			}
		}

		public string firstFrameCover
		{
			get
			{
				return this._firstFrameCover;
			}
			set
			{
				this._firstFrameCover = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.cover, 0, true);
			_os.Write(this.cover320, 1, true);
			_os.Write(this.cover375, 2, true);
			_os.Write(this.cover640, 3, true);
			_os.Write(this.tuijianCover, 4, true);
			_os.Write(this.originCover, 5, true);
			_os.Write(this.firstFrameCover, 6, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// A stream holding only some of tags 0 to 6 fills those covers and leaves the rest as
			// they were, which is empty on a new instance.
			this.cover = _is.Read(this.cover, 0, false);
			this.cover320 = _is.Read(this.cover320, 1, false);
			this.cover375 = _is.Read(this.cover375, 2, false);
			this.cover640 = _is.Read(this.cover640, 3, false);
			this.tuijianCover = _is.Read(this.tuijianCover, 4, false);
			this.originCover = _is.Read(this.originCover, 5, false);
			this.firstFrameCover = _is.Read(this.firstFrameCover, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.cover, "cover");
			jceDisplayer.Display(this.cover320, "cover320");
			jceDisplayer.Display(this.cover375, "cover375");
			jceDisplayer.Display(this.cover640, "cover640");
			jceDisplayer.Display(this.tuijianCover, "tuijianCover");
			jceDisplayer.Display(this.originCover, "originCover");
			jceDisplayer.Display(this.firstFrameCover, "firstFrameCover");
		}

		/// <summary>
		/// All seven fields start empty, so Display on a fresh instance shows empty strings rather
		/// than null.
		/// </summary>
		private string _cover = "";

		private string _cover320 = "";

		private string _cover375 = "";

		private string _cover640 = "";

		private string _tuijianCover = "";

		private string _originCover = "";

		private string _firstFrameCover = "";
	}
}
