/*
 * A request carrying a list of group ID strings under tag 0, which WriteTo and ReadFrom share.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUnRegisterGroupReq: JceStruct
	{
		/// <summary>
        /// 组ID
        /// </summary>
		public List<string> vGroupId
		{
			get;set;
		}

		public WSUnRegisterGroupReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(vGroupId, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			vGroupId = (List<string>) _is.Read(vGroupId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.vGroupId, $"{nameof(vGroupId)}");
		}
	}
}
