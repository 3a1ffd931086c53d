/*
 * Carries the arguments for a QR popup: the anchor element, the code's URL, the placement (Top by
 * default) and the offsets.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Zenterix.ChatView.Module.GameHall.QrPopup
{
	public class OpenQrPopup
	{
		public FrameworkElement Btn { get; set; }
		public string QrCodeUrl { get; set; } = "";
		public PlacementMode Placement { get; set; } = PlacementMode.Top;
		public double OffsetX { get; set; }
		public double OffsetY { get; set; }
	}
}
