/*
 * Carries a request for a sequence value as a Jce structure. WriteTo puts the user, sequence mode,
 * source, business type and reserved string on the stream under tags 0 to 4, ReadFrom takes them
 * back under the same tags, and Display prints them by name. The tag numbers tie both directions
 * together, so each field's tag must match in WriteTo, ReadFrom and any peer that decodes this
 * packet.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX {


	public sealed class GetSequenceReq : JceStruct {

		public UserId tId { get; set; }

		private int _iSeqNum = 0;

		//序列模式 - 1:发送者yyid + 时间戳
		public int iSeqNum
		{
			get { return _iSeqNum;}
			set { this._iSeqNum = value;}
		}

		private int _iFromType = 0;

		//来源 0:WUP
		public int iFromType
		{
			get { return _iFromType;}
			set { this._iFromType = value;}
		}

		private int _iBusinessType = 0;

		//详见QuerySeqBusinessType
		public int iBusinessType
		{
			get { return _iBusinessType;}
			set { this._iBusinessType = value;}
		}

		private string _sSgin = "";

		//预留参数
		public string sSgin
		{
			get { return _sSgin;}
			set { this._sSgin = value;}
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(iSeqNum, 1);
			_os.Write(iFromType, 2);
			_os.Write(iBusinessType, 3);
			_os.Write(sSgin, 4, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read is optional and passes in the field's current value, so a tag missing from
			// the stream leaves that field as it was: 0 or an empty string on a fresh object.
			this.tId = (UserId) _is.Read(this.tId, 0, false);
			this.iSeqNum = _is.Read(this.iSeqNum, 1, false);
			this.iFromType = _is.Read(this.iFromType, 2, false);
			this.iBusinessType = _is.Read(this.iBusinessType, 3, false);
			this.sSgin = _is.Read(this.sSgin, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(this.iSeqNum, "iSeqNum");
			_ds.Display(this.iFromType, "iFromType");
			_ds.Display(this.iBusinessType, "iBusinessType");
			_ds.Display(this.sSgin, "sSgin");
		}
	}
}
