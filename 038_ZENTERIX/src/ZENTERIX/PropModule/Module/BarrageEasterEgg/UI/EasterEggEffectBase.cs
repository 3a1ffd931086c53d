using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    /// <summary>
    /// Shows the item an easter egg drops over the video (a picture file of its package).
    /// </summary>
    public class EasterEggEffectBase : UserControl
    {
        private readonly Image _image = new Image();

        public EasterEggEffectBase()
        {
            Content = _image;
        }

        public void InitDropItem(string sFile)
        {
            if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
            {
                return;
            }
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.CacheOption = BitmapCacheOption.OnLoad;
            img.UriSource = new Uri(sFile);
            img.EndInit();
            _image.Source = img;
        }

        public void ClearData()
        {
            _image.Source = null;
        }
    }
}
