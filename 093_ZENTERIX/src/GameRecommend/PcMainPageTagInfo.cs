/*
 * Describes a tag entry as a Jce struct with a 64-bit id at tag 0 and two strings, name and icon,
 * at tags 1 and 2.
 */
namespace GameRecommend
{
	using System.Text;
	using Wup.Jce;

	public sealed class PcMainPageTagInfo : JceStruct
	{
		private long _tagId = 0L;
		public long tagId
		{
			get { return _tagId; }
			set { _tagId = value; }
		}

		private string _tagName = "";
		public string tagName
		{
			get { return _tagName; }
			set { _tagName = value; }
		}

		private string _tagIcon = "";
		public string tagIcon
		{
			get { return _tagIcon; }
			set { _tagIcon = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tagId, 0);
			_os.Write(tagName, 1, true);
        
			_os.Write(tagIcon, 2, true);
		}

		/// <summary>
		/// Reads are optional, so on a fresh instance a missing tag leaves the id at 0 or the
		/// strings at "".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
            tagId = _is.Read(tagId, 0, false);
            tagName = _is.Read(tagName, 1, false);
			tagIcon = _is.Read(tagIcon, 2, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tagId, "tagId");
			_ds.Display(tagName, "tagName");
			_ds.Display(tagIcon, "tagIcon");

		}
	}
}
