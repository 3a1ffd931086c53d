/*
 * Code-behind for a presenter card in search results. When loaded, it stores presenterborder's top
 * margin in a static field shared by all presenter cards, and it looks up the enclosing
 * SearchView.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Zenterix.SearchPage.ViewModel;
using BelvaTra;
using BelvaTra.Report;

namespace Zenterix.SearchPage
{
    /// <summary>
    /// PresenterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterCtrl : UserControl
    {
        /// <summary>
        /// The constants and layout statics belong to the class, not to each card.
        /// </summary>
        public static readonly double _normalWidth = 170;
        public static readonly double _normalMargin = 17;
        public static double ItemWidth = 0;
        public static double ItemHeight = 0;
        public static int LineNum = 0;
        public static double MarginHor = 0;
        public PresenterCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            Loaded += PresenterCtrl_Loaded;
            Unloaded += PresenterCtrl_Unloaded;
        }

        private void PresenterCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void PresenterCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each card that loads overwrites the shared MarginHor.
            MarginHor = presenterborder.Margin.Top;
            FindParent<SearchView>(this);
        }

        #region FindParentControl
        /// <summary>  
        /// 获取指定类型的父控件。  
        /// </summary>  
        /// <typeparam name="T">指定的类型。</typeparam>  
        /// <param name="child">一个可视化对象，继续向上递归即可获取指定类型的父级对象。</param>  
        /// <returns></returns>  
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Recursively climbs the visual tree from the child's parent and returns the first
            // ancestor of type T, or null at the root.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return null;

            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }
        #endregion
    }
}
