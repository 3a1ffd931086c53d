/*
 * Holds playback window size, volume and barrage options, with one shared instance from Instance.
 * Copy overwrites all seven values from another instance, which must not be null.
 */
namespace Zenterix.VideoPage.Model
{
    class VodPlaySetting
    {
        public int iWndWidth { get; set; }
        public int iWndHeight  { get; set; }
        public int iVolume { get; set; }
        public bool bShowBarrage { get; set; }
        public int  iBarrageMode { get; set; }
        public int iBarrageOpacity { get; set; }
        public int iBarrageFont { get; set; }

        /// <summary>
        /// The constructor stays public, so callers can still create separate instances besides the
        /// shared one.
        /// </summary>
        private static readonly System.Lazy<VodPlaySetting> Lazy = new System.Lazy<VodPlaySetting>(() => new VodPlaySetting());
        public static VodPlaySetting Instance
        {
            get
            {
                return Lazy.Value;
            }

        }
        public void Copy(VodPlaySetting setting)
        {
            iWndWidth = setting.iWndWidth;
            iWndHeight = setting.iWndHeight;
            iVolume = setting.iVolume;
            bShowBarrage = setting.bShowBarrage;
            iBarrageMode = setting.iBarrageMode; 
            iBarrageOpacity = setting.iBarrageOpacity;
            iBarrageFont = setting.iBarrageFont;
        }
    }
}
