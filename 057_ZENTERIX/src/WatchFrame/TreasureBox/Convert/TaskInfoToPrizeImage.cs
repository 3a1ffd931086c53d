using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchFrame.TreasureBox.Convert
{
    /// <summary>
    /// The prize image cache of the box items' converter (the room-extra generation's converter is
    /// 100's). The pane's XAML binds no converter, so only the reset the view model calls on a
    /// new room or login is here.
    /// </summary>
    public class TaskInfoToPrizeImage
    {
        private static readonly Dictionary<string, BitmapImage> PrizeImageDic = new Dictionary<string, BitmapImage>();

        public static void ResetImage()
        {
            PrizeImageDic.Clear();
        }
    }
}
