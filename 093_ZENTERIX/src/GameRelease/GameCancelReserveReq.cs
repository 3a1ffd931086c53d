/*
 * Carries a ZENTERIX.UserId at tag 0, with int gameId and appId at tags 1 and 2.
 */
namespace GameRelease
{
	using System.Text;
	using Wup.Jce;

	public sealed class GameCancelReserveReq : JceStruct
	{
		public ZENTERIX.UserId tId { get; set; }

		private int _gameId = 0;
		public int gameId
		{
			get { return _gameId; }
			set { _gameId = value; }
		}

		private int _appId = 0;
		public int appId
		{
			get { return _appId; }
			set { _appId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)this.tId, 0);
			_os.Write(gameId, 1);
			_os.Write(appId, 2);
		}

		/// <summary>
		/// Reads are optional, so on a reused instance a missing tag keeps the old value; the
		/// UserId cast restores the property's type from Read's result.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			tId = (ZENTERIX.UserId)_is.Read(tId, 0, false);
			gameId = _is.Read(gameId, 1, false);
			appId = _is.Read(appId, 2, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tId, "tId");
			_ds.Display(gameId, "gameId");
			_ds.Display(appId, "appId");

		}
	}
}
