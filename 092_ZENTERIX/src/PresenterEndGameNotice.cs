/*
 * Carries an end-of-bet notice: the bet ID, the winning team ID and that team's result. WriteTo
 * writes these to Jce tags 0 to 2, ReadFrom reads them back from the same tags, and Display prints
 * them in that order.
 */
namespace ZENTERIX
{
	using Wup.Jce;
	using System.Text;
	
	/// <summary>
	/// 竞猜结束通告 
	/// </summary>
	public sealed class PresenterEndGameNotice : JceStruct 
	{
	
		/// <summary>
		/// 竞猜ID
		/// </summary>
		private int _iGameId = 0;
		/// <summary>
		/// 竞猜ID
		/// </summary>
		public int iGameId
		{
		    get { return _iGameId; }
		    set { _iGameId = value; }
		}
	
		/// <summary>
		/// 胜利的战队ID
		/// </summary>
		private int _iGameUnitId = 0;
		/// <summary>
		/// 胜利的战队ID
		/// </summary>
		public int iGameUnitId
		{
		    get { return _iGameUnitId; }
		    set { _iGameUnitId = value; }
		}
	
		/// <summary>
		/// 胜利的战队的结果
		/// </summary>
		private int _iGameResult = 0;
		/// <summary>
		/// 胜利的战队的结果
		/// </summary>
		public int iGameResult
		{
		    get { return _iGameResult; }
		    set { _iGameResult = value; }
		}
	
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.iGameId, 0);
			_os.Write(this.iGameUnitId, 1);
			_os.Write(this.iGameResult, 2);
		}
	
		public override void ReadFrom(JceInputStream _is)
		{
			// Each read keeps the current value if its tag is absent. A notice lacking tag 1
			// therefore reports team 0 when read into a new instance.
			this.iGameId = _is.Read(this.iGameId, 0, false);
			this.iGameUnitId = _is.Read(this.iGameUnitId, 1, false);
			this.iGameResult = _is.Read(this.iGameResult, 2, false);
		}
	
		public override void Display(StringBuilder _os, int _level)
		{
		    JceDisplayer _ds = new JceDisplayer(_os, _level);
		    _ds.Display(this.iGameId, "iGameId");
		    _ds.Display(this.iGameUnitId, "iGameUnitId");
		    _ds.Display(this.iGameResult, "iGameResult");
		}
	}
}
