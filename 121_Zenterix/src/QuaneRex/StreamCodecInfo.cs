/*
 * Wraps a single string, sStreamCodec, as a Jce struct under tag 0. The string starts empty, and
 * ReadFrom keeps it when the tag is absent.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
	/// <summary>
	/// StreamCodecInfo
	/// </summary>
	public sealed class StreamCodecInfo : JceStruct
	{
		public StreamCodecInfo()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// The third argument true follows the same pattern as every other string write in
			// these structs.
			_os.Write(this.sStreamCodec, 0, true);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.sStreamCodec = _is.Read(this.sStreamCodec, 0, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.sStreamCodec, "sStreamCodec");
		}
		public string sStreamCodec
		{
			get
			{
				return _sStreamCodec;
			}
			set
			{
				_sStreamCodec = value;
			}
		}
		private string _sStreamCodec = "";
	}
}
