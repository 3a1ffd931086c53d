/*
 * Describes one video channel, serialized as JCE tags 0 through 11. It holds a string id and name,
 * the set it belongs to, a game id, category and recTags text, a sort value, three picture URLs
 * and an intro. There is no nested header, so tag 0 is the string id itself. WriteTo, ReadFrom and
 * Display all follow the same tag order.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoChannel : JceStruct
	{
		/// <summary>
		/// A string here, while VideoChannelSet uses an int id and refers to its channels through a
		/// list of strings.
		/// </summary>
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>
		/// An int under tag 2, paired with setName at tag 3.
		/// </summary>
		public int setId
		{
			get
			{
				return this._setId;
			}
			set
			{
				this._setId = value;
			}
		}

		public string setName
		{
			get
			{
				return this._setName;
			}
			set
			{
				this._setName = value;
			}
		}

		public int gameId
		{
			get
			{
				return this._gameId;
			}
			set
			{
				this._gameId = value;
			}
		}

		public string category
		{
			get
			{
				return this._category;
			}
			set
			{
				this._category = value;
			}
		}

		public string recTags
		{
			get
			{
				return this._recTags;
			}
			set
			{
				this._recTags = value;
			}
		}

		/// <summary>
		/// An int under tag 7 with no range check; it is 0 if never set.
		/// </summary>
		public int sort
		{
			get
			{
				return this._sort;
			}
			set
			{
				this._sort = value;
			}
		}

		public string picUrlPhone
		{
			get
			{
				return this._picUrlPhone;
			}
			set
			{
				this._picUrlPhone = value;
			}
		}

		public string picUrlPc
		{
			get
			{
				return this._picUrlPc;
			}
			set
			{
				this._picUrlPc = value;
			}
		}

		public string picUrlPhoneMs
		{
			get
			{
				return this._picUrlPhoneMs;
			}
			set
			{
				this._picUrlPhoneMs = value;
			}
		}

		public string intro
		{
			get
			{
				return this._intro;
			}
			set
			{
				this._intro = value;
			}
		}

		/// <summary>
		/// Each string is written with the extra true argument and each int without it. Keeping a
		/// field's type unchanged matters as much as keeping its tag, since the reader asks for the
		/// type it expects.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.id, 0, true);
			_os.Write(this.name, 1, true);
			_os.Write(this.setId, 2);
			_os.Write(this.setName, 3, true);
			_os.Write(this.gameId, 4);
			_os.Write(this.category, 5, true);
			_os.Write(this.recTags, 6, true);
			_os.Write(this.sort, 7);
			_os.Write(this.picUrlPhone, 8, true);
			_os.Write(this.picUrlPc, 9, true);
			_os.Write(this.picUrlPhoneMs, 10, true);
			_os.Write(this.intro, 11, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Every field is optional when read. A record holding only tags 0 and 1 therefore
			// fills id and name and leaves all other fields at their initial values.
			this.id = _is.Read(this.id, 0, false);
			this.name = _is.Read(this.name, 1, false);
			this.setId = _is.Read(this.setId, 2, false);
			this.setName = _is.Read(this.setName, 3, false);
			this.gameId = _is.Read(this.gameId, 4, false);
			this.category = _is.Read(this.category, 5, false);
			this.recTags = _is.Read(this.recTags, 6, false);
			this.sort = _is.Read(this.sort, 7, false);
			this.picUrlPhone = _is.Read(this.picUrlPhone, 8, false);
			this.picUrlPc = _is.Read(this.picUrlPc, 9, false);
			this.picUrlPhoneMs = _is.Read(this.picUrlPhoneMs, 10, false);
			this.intro = _is.Read(this.intro, 11, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.setId, "setId");
			jceDisplayer.Display(this.setName, "setName");
			jceDisplayer.Display(this.gameId, "gameId");
			jceDisplayer.Display(this.category, "category");
			jceDisplayer.Display(this.recTags, "recTags");
			jceDisplayer.Display(this.sort, "sort");
			jceDisplayer.Display(this.picUrlPhone, "picUrlPhone");
			jceDisplayer.Display(this.picUrlPc, "picUrlPc");
			jceDisplayer.Display(this.picUrlPhoneMs, "picUrlPhoneMs");
			jceDisplayer.Display(this.intro, "intro");
		}

		/// <summary>
		/// These initial values make every string field empty and every int field 0 on a new
		/// instance.
		/// </summary>
		private string _id = "";

		private string _name = "";

		private int _setId;

		private string _setName = "";

		private int _gameId;

		private string _category = "";

		private string _recTags = "";

		private int _sort;

		private string _picUrlPhone = "";

		private string _picUrlPc = "";

		private string _picUrlPhoneMs = "";

		private string _intro = "";
	}
}
