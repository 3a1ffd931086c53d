/*
 * Holds twelve display strings for a live box: a title, tag text and icon, then a button and image
 * pair for each of four states (timing, finish, receive and failed), and a back image. The fields
 * use tags 0 to 11 in declaration order, and WriteTo, ReadFrom and Display all follow that order.
 * Every field starts as an empty string, so an unset field is written as empty rather than null.
 * LiveBoxInfo nests one of these at its tag 7.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxTemplate : JceStruct
	{

		/// <summary>
		/// Title text, written at tag 0.
		/// </summary>
		private string _sTitle = @"";
		public string sTitle
		{
			get { return _sTitle; }
			set
			{
				_sTitle = value;
			}
		}

		/// <summary>
		/// Tag text and its icon sit at tags 1 and 2.
		/// </summary>
		private string _sTagText = @"";
		public string sTagText
		{
			get { return _sTagText; }
			set
			{
				_sTagText = value;
			}
		}

		private string _sTagIcon = @"";
		public string sTagIcon
		{
			get { return _sTagIcon; }
			set
			{
				_sTagIcon = value;
			}
		}

		/// <summary>
		/// The timing state pair uses tags 3 and 4.
		/// </summary>
		private string _sTimingButton = @"";
		public string sTimingButton
		{
			get { return _sTimingButton; }
			set
			{
				_sTimingButton = value;
			}
		}

		private string _sTimingImage = @"";
		public string sTimingImage
		{
			get { return _sTimingImage; }
			set
			{
				_sTimingImage = value;
			}
		}

		/// <summary>
		/// The finish state pair uses tags 5 and 6.
		/// </summary>
		private string _sFinishButton = @"";
		public string sFinishButton
		{
			get { return _sFinishButton; }
			set
			{
				_sFinishButton = value;
			}
		}

		private string _sFinishImage = @"";
		public string sFinishImage
		{
			get { return _sFinishImage; }
			set
			{
				_sFinishImage = value;
			}
		}

		/// <summary>
		/// The receive state pair uses tags 7 and 8.
		/// </summary>
		private string _sReceiveButton = @"";
		public string sReceiveButton
		{
			get { return _sReceiveButton; }
			set
			{
				_sReceiveButton = value;
			}
		}

		private string _sReceiveImage = @"";
		public string sReceiveImage
		{
			get { return _sReceiveImage; }
			set
			{
				_sReceiveImage = value;
			}
		}

		/// <summary>
		/// The failed state pair uses tags 9 and 10.
		/// </summary>
		private string _sFailedButton = @"";
		public string sFailedButton
		{
			get { return _sFailedButton; }
			set
			{
				_sFailedButton = value;
			}
		}

		private string _sFailedImage = @"";
		public string sFailedImage
		{
			get { return _sFailedImage; }
			set
			{
				_sFailedImage = value;
			}
		}

		/// <summary>
		/// Back image at tag 11, the highest tag in this struct. A new field would take tag 12 in
		/// both WriteTo and ReadFrom.
		/// </summary>
		private string _sBackImage = @"";
		public string sBackImage
		{
			get { return _sBackImage; }
			set
			{
				_sBackImage = value;
			}
		}

		/// <summary>
		/// All twelve writes are string writes with the true argument. The order runs from tag 0 up
		/// to tag 11.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sTitle, 0, true);
			_os.Write(this.sTagText, 1, true);
			_os.Write(this.sTagIcon, 2, true);
			_os.Write(this.sTimingButton, 3, true);
			_os.Write(this.sTimingImage, 4, true);
			_os.Write(this.sFinishButton, 5, true);
			_os.Write(this.sFinishImage, 6, true);
			_os.Write(this.sReceiveButton, 7, true);
			_os.Write(this.sReceiveImage, 8, true);
			_os.Write(this.sFailedButton, 9, true);
			_os.Write(this.sFailedImage, 10, true);
			_os.Write(this.sBackImage, 11, true);
		}

		/// <summary>
		/// Each tag is an optional read, and each field's current value is passed to Read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sTitle = _is.Read(this.sTitle, 0, false);
			this.sTagText = _is.Read(this.sTagText, 1, false);
			this.sTagIcon = _is.Read(this.sTagIcon, 2, false);
			this.sTimingButton = _is.Read(this.sTimingButton, 3, false);
			this.sTimingImage = _is.Read(this.sTimingImage, 4, false);
			this.sFinishButton = _is.Read(this.sFinishButton, 5, false);
			this.sFinishImage = _is.Read(this.sFinishImage, 6, false);
			this.sReceiveButton = _is.Read(this.sReceiveButton, 7, false);
			this.sReceiveImage = _is.Read(this.sReceiveImage, 8, false);
			this.sFailedButton = _is.Read(this.sFailedButton, 9, false);
			this.sFailedImage = _is.Read(this.sFailedImage, 10, false);
			this.sBackImage = _is.Read(this.sBackImage, 11, false);
		}

		/// <summary>
		/// Prints all twelve strings by name at the given indent level.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sTitle, "sTitle");
			_ds.Display(this.sTagText, "sTagText");
			_ds.Display(this.sTagIcon, "sTagIcon");
			_ds.Display(this.sTimingButton, "sTimingButton");
			_ds.Display(this.sTimingImage, "sTimingImage");
			_ds.Display(this.sFinishButton, "sFinishButton");
			_ds.Display(this.sFinishImage, "sFinishImage");
			_ds.Display(this.sReceiveButton, "sReceiveButton");
			_ds.Display(this.sReceiveImage, "sReceiveImage");
			_ds.Display(this.sFailedButton, "sFailedButton");
			_ds.Display(this.sFailedImage, "sFailedImage");
			_ds.Display(this.sBackImage, "sBackImage");
		}
	}
}
