/*
 * Multi-value converter that picks one of thirteen cached frame images from a play flag and a
 * frame index. The frames are loaded once, on the first Convert call, into a static array that
 * every instance shares and reuses afterwards.
 */
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoYou.OrderModule.Convert
{
    class AudioPlayerUpdateImage : System.Windows.Data.IMultiValueConverter
    {
        private static readonly System.Lazy<AudioPlayerUpdateImage> lazy = new System.Lazy<AudioPlayerUpdateImage>(() => new AudioPlayerUpdateImage());
        private static BitmapImage[] defaulbitmap = null;
        private static object obj = new object();

        public static AudioPlayerUpdateImage Instance { get { return lazy.Value; } }


        /// <summary>
        /// Any load failure is swallowed, which leaves a BitmapImage with no source in that slot;
        /// an empty URI skips loading in the same way. OnLoad reads the whole file when EndInit
        /// runs.
        /// </summary>
        private void initItem( int index , string uri)
        {
            defaulbitmap[index] = new BitmapImage();
            try
            {
                if (uri.Length>0)
                {
                    defaulbitmap[index].BeginInit();
                    defaulbitmap[index].CacheOption = BitmapCacheOption.OnLoad;
                    defaulbitmap[index].UriSource = new System.Uri(uri);
                    defaulbitmap[index].EndInit();
                }
               
            }
            catch
            { }
        }

        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {

            // Checks again inside the lock so two first calls cannot both build the array.
            if (defaulbitmap == null)
            {
                lock (obj)
                {
                    if (defaulbitmap == null)
                    {
                        defaulbitmap = new BitmapImage[13];
                        for (int i=0;i< 13;i++)
                        {
                            initItem(i, $"pack://application:,,,/Zenterix.JiaoYou;Component/Resources/PeiWan/PlayingAudio/{i}.png");
                        }
                    }

                }
            }
      
                // Expects a bool and an int in that order; fewer than two values yields null.
                // While playing, index 5 returns the image from 5.png, and the index must be from
                // 0 to 12. When not playing, frame 0 is returned whatever the index.
                if (values.Length > 1)
            {
                var isPlaying = (bool)values[0];
                var index = (int)values[1];
                if (isPlaying)
                {
                    return defaulbitmap[index];
                }
                else
                {
                    return defaulbitmap[0];
                }
            }
            return null;
        }


        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }






    }
}
