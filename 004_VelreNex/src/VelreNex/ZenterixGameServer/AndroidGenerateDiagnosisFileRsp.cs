/*
 * Response pairing a required HResult on tag 0 with an optional file string on tag 1. When tag 1
 * is missing, DiagnosisFile keeps whatever value it held before the read.
 */
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	public class AndroidGenerateDiagnosisFileRsp : JceStruct
	{
		public int HResult { get; set; } = 0;

		public string DiagnosisFile { get; set; } = "";

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.HResult, 0);
			_os.Write(this.DiagnosisFile, 1, true);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			this.HResult = _is.Read<int>(this.HResult, 0, true);
			this.DiagnosisFile = _is.Read<string>(this.DiagnosisFile, 1, false);
		}
	}
}
