/*
 * Asks to change live details using a Jce struct with a UserId on tag 0, two game ids on tags 1
 * and 2, and a description string on tag 3. WriteTo and ReadFrom walk the same four tags in
 * ascending order, and Display prints them with matching labels.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class ChangeLiveInfoReq : JceStruct
	{
		/// <summary>
		/// This property has no initializer, so it is null on a new instance. The three wrapped
		/// fields below it start at 0, 0 and an empty string.
		/// </summary>
		public UserId tId
		{
			get;
			set;
		}
		public int iGameId
		{
			get
			{
				return this._iGameId;
			}
			set
			{
				this._iGameId = value;
			}
		}
		public int iNewGameId
		{
			get
			{
				return this._iNewGameId;
			}
			set
			{
				this._iNewGameId = value;
			}
		}
		public string sLiveDesc
		{
			get
			{
				return this._sLiveDesc;
			}
			set
			{
				this._sLiveDesc = value;
			}
		}
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tId, 0);
			_os.Write(this.iGameId, 1);
			_os.Write(this.iNewGameId, 2);
			_os.Write(this.sLiveDesc, 3, false);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			this.tId = (UserId)_is.Read<UserId>(this.tId, 0, false);
			this.iGameId = _is.Read(this.iGameId, 1, false);
			this.iNewGameId = _is.Read(this.iNewGameId, 2, false);
			this.sLiveDesc = _is.Read(this.sLiveDesc, 3, false);
		}
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display(this.tId, "tId");
			jceDisplayer.Display(this.iGameId, "iGameId");
			jceDisplayer.Display(this.iNewGameId, "iNewGameId");
			jceDisplayer.Display(this.sLiveDesc, "sLiveDesc");
		}
		public ChangeLiveInfoReq()
		{
		}
		private int _iGameId = 0;
		private int _iNewGameId = 0;
		private string _sLiveDesc = "";
	}
}
