using System.Windows.Media.Imaging;

namespace Zenterix.GameCenter.GamePage.GameDetails.Model
{
    /// <summary>
    /// A screenshot of the details page. Wide (landscape) shots are set to 632; the width of the
    /// others the code does not give, 280 is taken.
    /// </summary>
    public class GameDetailImageInfo
    {
        public double ImageWidth { get; set; } = 280;

        public BitmapImage Img { get; set; }
    }
}
