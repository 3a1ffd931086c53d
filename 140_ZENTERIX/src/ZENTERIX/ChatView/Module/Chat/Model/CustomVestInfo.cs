/*
 * Pairs an image URL and its width and height with the loaded bitmap. sImageUrl starts empty and
 * bmpImage starts null.
 */
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Module.Chat.Model
{
    public class CustomVestInfo
    {
        public string sImageUrl { get; set; } = "";
        public int iImageWidth { get; set; }
        public int iImageHeight { get; set; }
        public BitmapImage bmpImage { get; set; }
    }
}
