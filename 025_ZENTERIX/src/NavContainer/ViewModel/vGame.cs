/*
 * Groups game items under a category name for display, with a dividing-line flag that defaults to
 * true.
 */
using System.Windows;


namespace Zenterix.NavContainer.ViewModel
{
    public class vGame
    {
        /// <summary>
        /// 类别名称
        /// </summary>
        public string sClassName { get; set; }
        /// <summary>
        /// The collection starts empty and non-null; being observable, it tells bound lists when
        /// items are added or removed.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<NavCfg.GameItem> vGameItems { get; set; } = new System.Collections.ObjectModel.ObservableCollection<NavCfg.GameItem>();
        /// <summary>
        /// 是否展示下划线
        /// </summary>
        public bool bShowDivdingLine { set; get; } = true;

    }
}
