/*
 * Wraps one config string, noted as JSON, at Jce tag 0. It starts as "", so it is non-null before
 * any read.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
	public class AppServerCfg : JceStruct
	{
		/// <summary>
		/// json字符串
		/// </summary>
		public string sConfig { get; set; } = "";

		public override void ReadFrom(JceInputStream _is)
		{
			this.sConfig = _is.Read(sConfig,0,false);
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.sConfig, 0, false);
		}
	}
}
