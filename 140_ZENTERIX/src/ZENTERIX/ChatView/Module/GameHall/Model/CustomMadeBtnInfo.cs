/*
 * Plain holder for a game's id, type, name, QR code link and QR visibility; Clear returns each
 * property to its initial value.
 */
namespace Zenterix.ChatView.Module.GameHall.Model
{
	public class CustomMadeBtnInfo
	{
		public long GameId { get; set; }
		public int GameType { get; set; }
		public string GameName { get; set; } = "";
		public string QrCodeUrl { get; set; } = "";
		public bool ShowQrCode { get; set; } = false;

		public void Clear()
		{
			GameId = 0;
			GameName = "";
			GameType = 0;
			QrCodeUrl = "";
			ShowQrCode = false;
		}
	}
}
