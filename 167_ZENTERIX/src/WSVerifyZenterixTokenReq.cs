/*
 * A request carrying a UserId under tag 0 and an integer flag under tag 1, which WriteTo and
 * ReadFrom share.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class WSVerifyZenterixTokenReq: JceStruct
	{
		public UserId tId
		{
			get;set;
		}
		/// <summary>
		/// The field is an int, not a bool, and it defaults to 0; it is written under tag 1.
		/// </summary>
		private int _bAutoRegisterUid = 0;
        /// <summary>
        /// 是否需要自动申请UID
        /// </summary>
		public int bAutoRegisterUid
		{
			get
			{return _bAutoRegisterUid;}
			set
			{_bAutoRegisterUid = value;}
		}

		public WSVerifyZenterixTokenReq()
		{
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(bAutoRegisterUid, 1);
		}
		
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (UserId) _is.Read(tId, 0, false);
			bAutoRegisterUid = _is.Read(bAutoRegisterUid, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, $"{nameof(tId)}");
			_ds.Display(this.bAutoRegisterUid, $"{nameof(bAutoRegisterUid)}");
		}
	}
}
