/*
 * Pairs a protocol id under tag 0 with a byte list under tag 1, and encodes, decodes and displays
 * both through Jce. Its tags and types match PipeProtocol, so bytes written by one decode into the
 * other.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModuleInterface
{
	[Serializable]
	public sealed class ProcessToCSharp : Wup.Jce.JceStruct
	{
		private int _iProtocolId = 0;
		public int iProtocolId
		{
			get
			{
				return _iProtocolId;
			}
			set
			{
				_iProtocolId = value;
			}
		}
		/// <summary>
		/// Null until it is assigned or read.
		/// </summary>
		public List<byte> vData { get; set; }
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iProtocolId, 0);
			_os.Write(vData, 1);
		}
	
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iProtocolId = _is.Read(iProtocolId, 0, false);
			vData = (List<byte>)_is.Read(vData, 1, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iProtocolId, "iProtocolId");
			_ds.Display(vData, "vData");
		}
	}//end class ProcessToCSharp
}//ModuleInterface
