/*
 * Wraps one 64-bit element id as a Jce struct that writes and reads it under tag 0, the form in
 * which RetMiniProgram nests it as its tag-20 field.
 */
namespace AD
{
	using System.Text;
	using Wup.Jce;

	public sealed class Element : JceStruct
	{
		private long _elementId = 0L;
		public long elementId
		{
			get { return _elementId; }
			set { _elementId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(elementId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			elementId = _is.Read(elementId, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(elementId, "elementId");

		}
	}
}
