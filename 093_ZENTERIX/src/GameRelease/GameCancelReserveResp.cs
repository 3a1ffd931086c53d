/*
 * Wraps one GameCeterResponse struct under tag 0. It is written through the JceStruct overload and
 * cast back to GameCeterResponse when ReadFrom reads it.
 */
namespace GameRelease
{
	using System.Text;
	using Wup.Jce;

	public sealed class GameCancelReserveResp : JceStruct
	{
		public GameCeterResponse response { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)response, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			response = (GameCeterResponse)_is.Read(response, 0, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(response, "response");

		}
	}
}
