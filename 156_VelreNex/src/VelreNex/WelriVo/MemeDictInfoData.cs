/*
 * Serializes one byte list to and from a Jce stream as field tag 0.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
	public class MemeDictInfoData : JceStruct
	{
		public MemeDictInfoData()
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Tag 0 must match the tag WriteTo uses, or stored data will not read back.
			this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 0, false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.vData, 0);
		}

		public List<byte> vData { get; set; }
	}
}
