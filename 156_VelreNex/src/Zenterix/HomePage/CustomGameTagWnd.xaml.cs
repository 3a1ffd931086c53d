/*
 * Runs a dialog for editing a list of game tags. It builds a view model from the caller's current
 * selection and binds the window to it. Typing in the search box is debounced with a 200 ms timer,
 * and an empty box brings back the full category list. After the dialog closes, the caller can ask
 * whether anything changed and get a copy of the selected list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Zenterix.HomePage.ViewModel;
using Zenterix.HomePage.Model;
using System.Windows.Threading;

namespace Zenterix.HomePage
{
    /// <summary>
    /// CustomGameTagWnd.xaml 的交互逻辑
    /// </summary>
    public partial class CustomGameTagWnd : Window
    {
        CustomLiveTagViewModel _vm;
        DispatcherTimer _searchTimer;
        public CustomGameTagWnd(List<GameTagItem> vSelectedTagItemList)
        {
            // The view model is made and set as DataContext before InitializeComponent, so
            // bindings created while the XAML loads already see it.
            _vm = new CustomLiveTagViewModel(vSelectedTagItemList);
            DataContext = _vm;           
            InitializeComponent();
            // Gives the view model a reference back to this window.
            _vm.CurrentWindow = this;
            // One timer per window acts as the debounce. Each text change restarts it, and it
            // searches only once the interval passes with no further typing.
            _searchTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(200) };
            _searchTimer.Tick += SearchTimer_Tick;
        }
        void SearchTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each pause in typing produce exactly one search rather than one
            // every 200 ms.
            _searchTimer.Stop();
            _DoSearch();
        }
        void _DoSearch()
        {
            // Returns quietly when the named text box has not been assigned.
            if (null == SearchTextBox)
                return;
            try
            {
                // Empty text restores the unfiltered category list, and any other text filters by
                // it. Errors from either path are swallowed, leaving the list as it was.
                if (SearchTextBox.Text.Length <= 0)
                {
                    _vm.ResetGategoryList();
                }
                else
                {                
                    _vm.SearchGameTag(SearchTextBox.Text);
                }
            }
            catch
            {
            }
        }
        private void TitleLayout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Stop then Start restarts the full interval. For example, three letters typed 100 ms
            // apart trigger one search, 200 ms after the last letter.
            _searchTimer.Stop();
            _searchTimer.Start();
        }
        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A key press cancels any pending tick and searches at once with the box's current
            // text.
            _searchTimer.Stop();
            _DoSearch();
        }
        /// <summary>
        /// 获取八个栏目是否发生变化
        /// </summary>
        public bool HasModify()
        {
            return _vm.IsModfied();
        }
        /// <summary>
        /// 获取当前选中的八个位置
        /// </summary>
        public List<GameTagItem> GetSelectedTagItemList()
        {
            List<GameTagItem> vTagList = new List<GameTagItem>();
            try
            {
                // If the view model's list throws, including when it is null, the exception is
                // swallowed and an empty list is returned.
                vTagList.AddRange(_vm.vSelectedGameItemList);
            }
            catch
            {
            }
            // The result is a new list, so adding or removing entries in it leaves the view
            // model's list unchanged.
            return vTagList;
        }
    }
}
