/*
 * A request holding a string-to-string map under tag 0, which WriteTo and ReadFrom share.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSUpdateUserExpsReq: JceStruct
	{
		/// <summary>
        /// 更新用户信息实验列表，Key为实验名字，Value为实验配置
        /// </summary>
		public Dictionary<string, string> mExps
		{
			get;set;
		}

		public WSUpdateUserExpsReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(mExps, 0);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			mExps = (Dictionary<string, string>) _is.Read(mExps, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.mExps, $"{nameof(mExps)}");
		}
	}
}
