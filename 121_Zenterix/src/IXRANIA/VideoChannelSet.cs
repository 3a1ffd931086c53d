/*
 * Groups channels into a named set, serialized under tags 0 to 4. It holds an int id, a name, an
 * intro, a sort value and a list of channel id strings, which WriteTo, ReadFrom and Display all
 * handle in that order.
 */
using Wup.Jce;
using System.Collections.Generic;
using System.Text;

namespace IXRANIA
{
	public sealed class VideoChannelSet : JceStruct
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

		/// <summary>
		/// No initializer, so this is null until assigned or read, and WriteTo and Display receive
		/// it as it is.
		/// </summary>
		public List<string> channelIds
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.id, 0);
			_os.Write(this.name, 1, true);
			_os.Write(this.intro, 2, true);
			_os.Write(this.sort, 3);
			// The cast to object makes the stream use its object overload for the list.
			_os.Write((object)this.channelIds, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.id = _is.Read(this.id, 0, false);
			this.name = _is.Read(this.name, 1, false);
			this.intro = _is.Read(this.intro, 2, false);
			this.sort = _is.Read(this.sort, 3, false);
			// Passing the current list as the default means a missing tag 4 leaves it null on a
			// fresh instance.
			this.channelIds = _is.Read<List<string>>(this.channelIds, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.id, "id");
			jceDisplayer.Display(this.name, "name");
			jceDisplayer.Display(this.intro, "intro");
			jceDisplayer.Display(this.sort, "sort");
			jceDisplayer.Display<string>(this.channelIds, "channelIds");
		}

		private int _id;

		private string _name = "";

		private string _intro = "";

		private int _sort;
	}
}
