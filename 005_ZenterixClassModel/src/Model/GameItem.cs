/*
 * A bindable game entry that ClassVM.DoCategoryGame builds from the server's game map. Only
 * sGameIcon raises change notification through ViewModelBase.Set; the id and name are plain
 * properties.
 */
using BelvaTra.UILibrary.Helper;
using System;
using System.Windows.Media.Imaging;

namespace Zenterix.ClassModel.Model
{
    /// <summary>
    /// 游戏类
    /// </summary>
    public class GameItem: ViewModelBase
    {
        /// <summary>
        /// 默认类别图片
        /// </summary>
        static BitmapImage g_GameIcon = null;

        static GameItem()
        {
            // Loaded once, on first use of the type, from a pack URI inside the
            // Zenterix.ClassModel assembly.
            g_GameIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.ClassModel;component/Resources/default_class_image.png"));
        }

        /// <summary>
        /// GameID
        /// </summary>
        public Int32 iGameId { get; set; }
        /// <summary>
        /// 游戏全称
        /// </summary>
        public String sGameName { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        public String sGameIcon
        { 
            get => _sGameIcon;
            set
            {
                 Set<String>(() => sGameIcon, ref _sGameIcon, value);
            }
        }
        private String _sGameIcon = "";
    }
}
