/*
 * Code-behind for the category browsing view. It creates a ClassVM as its data context, wires up
 * the view model's message handler, and turns clicks on categories, page numbers and game cards
 * into view-model calls or navigation. Before each page load the view model calls back through
 * ActScrollToHome, and the view answers by scrolling its scroll viewer to the top on the UI
 * thread.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.UI;
using Zenterix.ClassModel.Model;
using Zenterix.ClassModel.ViewModel;
using Zenterix.ClassModel.UI;
using Zenterix.MsgBus.UPWork;
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;
using BelvaTra.Net;
using ZENTERIX;

namespace Zenterix.ClassModel
{
    /// <summary>
    /// ClassView.xaml 的交互逻辑
    /// </summary>
    public partial class ClassView : UserControl
    {
        /// <summary>
        /// ClassView 
        /// </summary>
        private ClassVM vm = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClassView()
        {
            this.InitializeComponent(); 
            // One instance serves as DataContext and as the target of every click handler below,
            // so bindings and handlers share the same state.
            this.DataContext = this.vm = new ClassVM();
            this.vm.InitActions();
            // DoCategoryGame invokes this through a null-conditional call, so any page load that
            // runs before this assignment skips the scroll.
            this.vm.ActScrollToHome = OnActionScrollToHome;
        }

        /// <summary>
        /// 分类界面滚动回去
        /// </summary>
        private void OnActionScrollToHome()
        {
            try
            {
                // The call is posted to the UI thread because ActScrollToHome is also reached from
                // ClassVM's network reply handler, which may run off the UI thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    scrViewer.ScrollToHome();
                });
            }
            catch { }
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPaginationClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // OriginalSource is the element that raised the click, not the element the handler
                // is attached to, so the page number comes from the pressed button itself.
                var pagination = e.OriginalSource as Control;
                if (pagination != null)
                {
                    // Tag holds a 1-based page number, so "3" gives index 2, which is games 160 to
                    // 239. A missing or non-numeric Tag throws, and the catch drops the click.
                    int ipage = Int32.Parse(pagination.Tag.ToString()) - 1;
                    this.vm.DoCategoryGame(ipage);
                }
            }
            catch { }
        }

        /// <summary>
        /// 目录点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickCategory(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = sender as Control;
                if (item != null)
                {
                    var info = item.Tag as CategoryItem;
                    if (info != null)
                    {
                        // DoCategoryGame finds the category by iCategoryId, so the id must be set
                        // first. With no argument it loads page 0, which also recomputes
                        // iPageCount.
                        this.vm.iCategoryId = info.iCategoryId;
                        this.vm.sSelectedMark = info.sCategoryName;
                        this.vm.DoCategoryGame();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickGame(object sender, RoutedEventArgs e)
        {
            try
            {
                var card = sender as Control;
                if (card != null)
                {
                    var info = card.Tag as GameItem;
                    if (info != null)
                    {   
                       DispatcherProxy.GoToLives(info.iGameId, info.sGameName);
                    }
                }
            }
            catch { }
        }
    }
}
