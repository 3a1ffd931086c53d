/*
 * Groups a tab title, an H5 URL string, a list of GameRecommend.GameDetailPc entries and two image
 * strings, serialized under Jce tags 0 to 4. WriteTo and ReadFrom use matching tag numbers, and
 * Display prints the same five members by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class PcLivingGameHall : JceStruct
	{
		public PcLivingGameHall()
		{
		}

		public string sTabTitle
		{
			get
			{
				return this._sTabTitle;
			}
			set
			{
				this._sTabTitle = value;
			}
		}

		public string sH5Url
		{
			get
			{
				return this._sH5Url;
			}
			set
			{
				this._sH5Url = value;
			}
		}

		/// <summary>
		/// The game list has no initializer, so it is null on a new instance while the four strings
		/// start empty.
		/// </summary>
		public List<GameRecommend.GameDetailPc> vPcGameDetail { get; set; }

		public string sLeftBottonImage
		{
			get
			{
				return this._sLeftBottonImage;
			}
			set
			{
				this._sLeftBottonImage = value;
			}
		}

		public string sRightBottonImage
		{
			get
			{
				return this._sRightBottonImage;
			}
			set
			{
				this._sRightBottonImage = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTabTitle, 0, true);
			_os.Write(this.sH5Url, 1, true);
			_os.Write(this.vPcGameDetail, 2);
			_os.Write(this.sLeftBottonImage, 3, true);
			_os.Write(this.sRightBottonImage, 4, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sTabTitle = _is.Read(this.sTabTitle, 0, false);
			this.sH5Url = _is.Read(this.sH5Url, 1, false);
			// The list is read through the generic Read overload with its List type supplied, so
			// no cast is needed, unlike nested structure reads.
			this.vPcGameDetail = _is.Read<List<GameRecommend.GameDetailPc>>(this.vPcGameDetail, 2, false);
			this.sLeftBottonImage = _is.Read(this.sLeftBottonImage, 3, false);
			this.sRightBottonImage = _is.Read(this.sRightBottonImage, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.sTabTitle, "sTabTitle");
			jceDisplayer.Display(this.sH5Url, "sH5Url");
			jceDisplayer.Display(this.vPcGameDetail, "vPcGameDetail");
			jceDisplayer.Display(this.sLeftBottonImage, "sLeftBottonImage");
			jceDisplayer.Display(this.sRightBottonImage, "sRightBottonImage");
		}

		private string _sTabTitle = "";

		private string _sH5Url = "";

		private string _sLeftBottonImage = "";

		private string _sRightBottonImage = "";
	}
}
