/*
 * Loads the updater window's images once and hands them out by string id. ImageHelper.Init
 * registers a fixed table of id and file-name pairs, then has each ResourceImage load its bitmap
 * on a thread-pool thread. The bitmap is the copy embedded in the assembly, unless a file with the
 * same name exists under an UpdateResource folder beside the executable. Every bitmap ends frozen,
 * so the UI thread can read it after a worker thread loaded it. Entries are added before any
 * loading starts, so QueryImage can return null for a known id until Init has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace Zenterix.UpdatePlugin
{
    /// <summary>
    /// One id-to-bitmap entry; ResImage stays null until Load runs.
    /// </summary>
    class ResourceImage
    {
        public string Id { get; set; }
        public BitmapImage ResImage { get; set; }
        /// <summary>
        /// A bare file name with no folder, used both as the tail of the pack resource path and as
        /// the name of the override file on disk.
        /// </summary>
        private string FileName;

        public ResourceImage(string id, string fileName)
        {
            Id = id;
            FileName = fileName;
        }
        /// <summary>
        /// Builds the embedded image first so it can serve as the fallback, then replaces it with
        /// the disk file when one exists. Waiting on task.Result blocks the calling thread; Init
        /// calls this from a thread-pool thread.
        /// </summary>
        public void Load()
        {
            string curpath = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(curpath, "UpdateResource");
            string strImgPath = "pack://application:,,,/Zenterix.UpdatePlugin;Component/Resources/" + FileName;
            string filename = Path.Combine(dir, FileName);
            ResImage = new BitmapImage(new Uri(strImgPath));
            if (File.Exists(filename))
            {
                Task<BitmapImage> task = LoadImgAsync(filename, ResImage);
                ResImage = task.Result;
            }
            // Freezing makes the bitmap read-only and usable from threads other than the one that
            // created it, which the UI thread needs.
            ResImage.Freeze();
        }
        /// <summary>
        /// Returns defaultImg instead of throwing when the file cannot be read or decoded, so a
        /// broken override falls back to the embedded image.
        /// </summary>
        private async Task<BitmapImage> LoadImgAsync(string imgPath, BitmapImage defaultImg)
        {
            return await Task.Factory.StartNew(()=>
            {
                try
                {
                    // OnLoad caching makes decoding happen during EndInit, so the bitmap is fully
                    // loaded before it is frozen.
                    BitmapImage bitMap = new BitmapImage
                    {
                        CacheOption = BitmapCacheOption.OnLoad,
                        StreamSource = new MemoryStream(File.ReadAllBytes(imgPath))
                    };
                    bitMap.BeginInit();
                    bitMap.UriSource = new Uri(imgPath, UriKind.Absolute);
                    bitMap.EndInit();
                    bitMap.Freeze();
                    return bitMap;
                }
                catch (Exception e)
                {
                    Console.WriteLine("Load Image Exception:" + e.Message + ", Image Path=" + imgPath);
                    return defaultImg;
                }

            }, CancellationToken.None, TaskCreationOptions.None,
                TaskScheduler.Default);
        }

    }
    class ImageHelper
    {
        #region "单例"
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the single instance once, even on concurrent
        /// first access; the private constructor makes Instance the only way in.
        /// </summary>
        private readonly static Lazy<ImageHelper> _lazy = new Lazy<ImageHelper>(() => new ImageHelper());
        public static ImageHelper Instance
        {
            get 
            {
                return _lazy.Value;
            }
        }

        private ImageHelper()
        {
        }
        #endregion

        /// <summary>
        /// Filled by Init. QueryImage matches ids by exact, case-sensitive string comparison.
        /// </summary>
        private readonly List<ResourceImage> _resData = new List<ResourceImage>(); 
        //加载图片资源
        public async Task Init()
        {
            // Each Init call appends the whole table again; QueryImage uses Find, which returns
            // the first entry with a matching id.
            _resData.Add(new ResourceImage("Res_UpdateBtnNormal", "update_btn_nor.png"));
            _resData.Add(new ResourceImage("Res_UpdateBtnHover", "update_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_UpdateBtnPushed", "update_btn_pushed.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnNor", "retry_btn_nor.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnHover", "retry_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_RetryBtnpushed", "retry_btn_pushed.png"));
            _resData.Add(new ResourceImage("Res_CloseBtn", "close_btn.png"));
            _resData.Add(new ResourceImage("Res_CloseBtnHover", "close_btn_hover.png"));
            _resData.Add(new ResourceImage("Res_CloseBtnPushed", "close_btn_pushed.png"));
            _resData.Add(new ResourceImage("ResUpdateBk", "update_bk.png"));
            _resData.Add(new ResourceImage("ResNewVersionIcon", "new_version_icon.png"));
            _resData.Add(new ResourceImage("ResUpdateFinishedIcon", "update_finished_icon.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnNormal", "i_know_btn_normal.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnHover", "i_know_btn_hover.png"));
            _resData.Add(new ResourceImage("ResIKnowBtnPushed", "i_know_btn_pushed.png"));
            // Loads run one after another on a thread-pool thread, which leaves the awaiting
            // caller's thread free while files are read. The await completes once every entry is
            // loaded.
            await Task.Factory.StartNew(() =>
            {
                foreach (var it in _resData)
                {
                    it.Load();
                }
            }, CancellationToken.None, TaskCreationOptions.None,
                TaskScheduler.Default);
        }

        /// <summary>
        /// Returns null for an unknown id; callers then assign null to the image property.
        /// </summary>
        public BitmapImage QueryImage(string id)
        {
            if(!_resData.Exists(x=>x.Id==id))
            {
                return null;
            }
            return _resData.Find(x=>x.Id==id).ResImage;
        }
    }
}
