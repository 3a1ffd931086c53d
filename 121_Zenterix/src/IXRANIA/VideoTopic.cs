/*
 * Describes a topic grouping for the Jce encoding. It carries an id, text fields, status and
 * count, the id and title of its latest video, a list of 64-bit user ids and a weight, under tags
 * 0 to 10. WriteTo, ReadFrom and Display handle the fields in the same tag order, so all three
 * must change together. VideoData carries a list of these at its tag 25.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoTopic : JceStruct
	{
		public int id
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

		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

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

		public int status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;
			}
		}

		/// <summary>
		/// Tag 5. Stored as given; nothing here recounts it from any list of videos.
		/// </summary>
		public int videoNum
		{
			get
			{
				return this._videoNum;
			}
			set
			{
				this._videoNum = value;
			}
		}

		/// <summary>
		/// Tags 6 and 7 hold the latest video's id and title; they are set separately and not
		/// checked against each other.
		/// </summary>
		public long lastVid
		{
			get
			{
				return this._lastVid;
			}
			set
			{
				this._lastVid = value;
			}
		}

		public string lastVideoTitle
		{
			get
			{
				return this._lastVideoTitle;
			}
			set
			{
				this._lastVideoTitle = value;
			}
		}

		/// <summary>
		/// Tag 8. List of 64-bit ids that starts as null and is written through the object
		/// overload.
		/// </summary>
		public List<long> uids
		{
			get
			{
				return this._uids;
			}
			set
			{
				this._uids = value;
			}
		}

		public string shortTitle
		{
			get
			{
				return this._shortTitle;
			}
			set
			{
				this._shortTitle = value;
			}
		}

		/// <summary>
		/// Tag 10, the last field. An int that starts at 0; it is not used for ordering anywhere in
		/// this class.
		/// </summary>
		public int weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				this._weight = value;
			}
		}

		/// <summary>
		/// Writes tags 0 to 10 in ascending order. uids is cast to object to select the general
		/// Write overload.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write(this.id, 0);
            _os.Write(this.title, 1, true);
            _os.Write(this.cover, 2, true);
            _os.Write(this.intro, 3, true);
            _os.Write(this.status, 4);
            _os.Write(this.videoNum, 5);
            _os.Write(this.lastVid, 6);
            _os.Write(this.lastVideoTitle, 7, true);
            _os.Write((object)this.uids, 8);
            _os.Write(this.shortTitle, 9, true);
            _os.Write(this.weight, 10);
		}

		/// <summary>
		/// Every field is optional on read. A missing tag leaves the field's prior value, so a
		/// fresh instance keeps 0, "" or, for uids, null.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.id = _is.Read(this.id, 0, false);
			this.title = _is.Read(this.title, 1, false);
			this.cover = _is.Read(this.cover, 2, false);
			this.intro = _is.Read(this.intro, 3, false);
			this.status = _is.Read(this.status, 4, false);
			this.videoNum = _is.Read(this.videoNum, 5, false);
			this.lastVid = _is.Read(this.lastVid, 6, false);
			this.lastVideoTitle = _is.Read(this.lastVideoTitle, 7, false);
			this.uids = (List<long>)_is.Read<List<long>>(this.uids, 8, false);
			this.shortTitle = _is.Read(this.shortTitle, 9, false);
			this.weight = _is.Read(this.weight, 10, false);
		}

		/// <summary>
		/// Prints each field by name at level _level in tag order; the generic overload formats the
		/// id list.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.title, "title");
			jceDisplayer.Display(this.cover, "cover");
			jceDisplayer.Display(this.intro, "intro");
			jceDisplayer.Display(this.status, "status");
			jceDisplayer.Display(this.videoNum, "videoNum");
			jceDisplayer.Display(this.lastVid, "lastVid");
			jceDisplayer.Display(this.lastVideoTitle, "lastVideoTitle");
			jceDisplayer.Display<long>(this.uids, "uids");
			jceDisplayer.Display(this.shortTitle, "shortTitle");
			jceDisplayer.Display(this.weight, "weight");
		}

		/// <summary>
		/// Strings start as "", numbers at 0 and uids as null.
		/// </summary>
		private string _title = "";

		private string _cover = "";

		private string _intro = "";

		private string _lastVideoTitle = "";

		private string _shortTitle = "";

		private int _id;

		private int _status;

		private int _videoNum;

		private long _lastVid;

		private int _weight;

		private List<long> _uids;
	}
}
