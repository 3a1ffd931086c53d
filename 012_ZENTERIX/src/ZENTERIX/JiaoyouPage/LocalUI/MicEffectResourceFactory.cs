/*
 * A singleton that loads the 77 numbered PNG frames of the mic effect from the application's
 * packed resources and serves them by index. The constructor only queues the load on a thread-pool
 * thread. GetImageSource therefore returns null until loading completes and _init is set.
 * GetSourceResourceCount always reports 77, whatever number of frames actually loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Zenterix.JiaoyouPage.LocalUI
{
    public class MicEffectResourceFactory
    {
        private bool _init;
        /// <summary>
        /// The number of frames requested, 0 through 76. It is also the wrap value used by
        /// animation callers.
        /// </summary>
        private const int ResourceCount = 77;
        
        /// <summary>
        /// Lazy creates the single instance on first access to Instance.
        /// </summary>
        private static readonly Lazy<MicEffectResourceFactory> lazy =
        new Lazy<MicEffectResourceFactory>(() => new MicEffectResourceFactory());

        public static MicEffectResourceFactory Instance { get { return lazy.Value; } }

        public MicEffectResourceFactory()
        {
            Init();
        }

        private void Init()
        {
            try
            {
                // Loading runs off the calling thread. This catch covers only the queuing; errors
                // during loading are logged inside LoadResource.
                System.Threading.ThreadPool.QueueUserWorkItem((obj) =>
                {
                    LoadResource();
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Starts empty and is swapped whole by LoadResource, so readers never see a half-filled
        /// dictionary.
        /// </summary>
        private static Dictionary<int, BitmapImage> _micEffectResources = new Dictionary<int, BitmapImage>();
        #region 对外提供的函数

        /// <summary>
        /// 加载资源
        /// </summary>
        private void LoadResource()
        {
            // An exception on any frame abandons the whole load, leaving _init false so that every
            // lookup returns null.
            try
            {
                // Frames are collected in a local dictionary and published in one assignment after
                // all of them are decoded.
                Dictionary<int, BitmapImage> newDir = new Dictionary<int, BitmapImage>();
                string format = "pack://application:,,,/Zenterix.JiaoyouPage;Component/Resources/ACIntimacy_anim/{0}.png";
                for (int i = 0; i < ResourceCount; i++)
                {
                    var uri = string.Format(format, i);
                    // Indexes skipped here are left out of the dictionary, and GetImageSource
                    // returns null for them.
                    if (Uri.IsWellFormedUriString(uri, UriKind.Absolute) == false)
                        continue;
                    var image = new BitmapImage(new Uri(uri));
                    // Freezing lets the UI thread use a bitmap that was created on a pool thread.
                    image.Freeze();
                    newDir.Add(i, image);
                }
                _micEffectResources = newDir;
                // Set after the swap, so _init being true means the full dictionary is in place.
                _init = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the constant and does not depend on how many frames loaded.
        /// </summary>
        public int GetSourceResourceCount()
        {
            return ResourceCount;
        }

        public BitmapImage GetImageSource(int index)
        {
            // Null until loading completes, and for any index outside the loaded keys, including
            // negative ones.
            if (_init && _micEffectResources.ContainsKey(index))
            {
                return _micEffectResources[index];
            }
            else
            {
                return null;
            }
        }

        #endregion

    }
}
