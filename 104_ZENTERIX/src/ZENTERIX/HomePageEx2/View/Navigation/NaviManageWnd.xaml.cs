/*
 * Code-behind for a management window that lets the user reorder game entries by dragging, toggle
 * or remove selections and search, all through the shared HomePageVM.Instance, which is also its
 * DataContext. A drag starts on a left press over an item border and moves a floating SelectedBr
 * copy through one shared TranslateTransform on each mouse move. It ends on release, when the drop
 * point is matched to the nearest realized item container and the view model moves the item there.
 * The fields below carry the drag state between these three handlers, and resizing recomputes the
 * page size and reruns the current filter.
 */
using static Zenterix.HomePageEx2.Model.NaviStruct;
using Zenterix.HomePageEx2.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.HomePageEx2.View.Navigation
{
    /// <summary>
    /// NaviManageWnd.xaml 的交互逻辑
    /// </summary>
    public partial class NaviManageWnd : Window
    {
        private HomePageVM vm;
        /// <summary>
        /// Floating ghost border shown during a drag; while it is non-null a drag is in progress,
        /// which is what the move and release handlers test.
        /// </summary>
        private Border _dragCtrl;
        /// <summary>
        /// The item border the drag started from; it is dimmed while dragging, and its DataContext
        /// supplies the GameItem moved on release.
        /// </summary>
        private Border _selectedCtrl;
        /// <summary>
        /// Press position relative to BaseGrid; it is reset to (0,0) on release, and the move
        /// handler ignores movement while either coordinate is zero.
        /// </summary>
        private Point _startPoint = new Point(0, 0);
        /// <summary>
        /// Top-left of the dragged item in BaseGrid coordinates, added to the pointer delta so the
        /// ghost starts exactly over the item.
        /// </summary>
        private Point _dragPoint = new Point(0,0);
        private TranslateTransform _transform = new TranslateTransform();
        private readonly Brush _hoverBrush = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        private readonly Brush _brush = (Brush)new BrushConverter().ConvertFromString("#24FFFFFF");

        public NaviManageWnd()
        {
            InitializeComponent();

            DataContext = vm = HomePageVM.Instance;
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove needs the left button to be down; the state check and the empty catch
                // keep a stray event from surfacing an exception.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch { }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        private void br_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    Border br = sender as Border;

                    if (br != null)
                    {
                        GameItem item = br.DataContext as GameItem;
                        if (item != null)
                        {
                            // Items without a name or marked bForced cannot be dragged, so no drag
                            // state is set up for them.
                            if (String.IsNullOrEmpty(item.sGameName) || item.bForced)
                            {
                                return;
                            }
                            SelectedTx.Text = item.sGameName;
                            // The ghost shows the item's name and is placed at the item's own
                            // offset before it becomes visible, so it appears over the source
                            // without a jump.
                            this._dragCtrl = SelectedBr;
                            this._selectedCtrl = br;
                            _selectedCtrl.Opacity = 0.5;
                            _startPoint = e.GetPosition(BaseGrid);
                            _dragPoint = GetOffset(_selectedCtrl, BaseGrid);
                            _transform.X = _dragPoint.X;
                            _transform.Y = _dragPoint.Y;
                            _dragCtrl.RenderTransform = _transform;
                            _dragCtrl.Visibility = Visibility.Visible;
                            // Capturing the mouse on the ghost keeps move and release events
                            // arriving even after the pointer leaves the item.
                            _dragCtrl.CaptureMouse();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns where the child's top-left corner lies in the ancestor's coordinates, or the
        /// origin when either element is null.
        /// </summary>
        private Point GetOffset(UIElement child, UIElement ancestor)
        {
            if (child == null || ancestor == null)
            {
                return new Point(0, 0);
            }

            return child.TransformToAncestor(ancestor).Transform(new Point(0, 0));
        }

        private void br_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Acts only when a drag was started; the item is moved first, then all drag state
                // is cleared so the next press starts fresh.
                if (_dragCtrl != null)
                {
                    MoveGameItem(e.GetPosition(BaseGrid), _selectedCtrl.DataContext as GameItem);
                    _selectedCtrl.Opacity = 1;
                    _dragCtrl.ReleaseMouseCapture();
                    _dragCtrl.Visibility = Visibility.Collapsed;
                    _dragCtrl.RenderTransform = null;
                    _dragCtrl = null;
                    _selectedCtrl = null;
                    SelectedTx.Text = "";
                    _startPoint.X = 0;
                    _startPoint.Y = 0;
                }


            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 移动游戏位置
        /// </summary>
        /// <param name="data">数据</param>
        public void MoveGameItem(Point locate, GameItem data)
        {
            try
            {

                // Picks the item whose container centre is nearest the drop point by comparing
                // squared distances; a drop at (150,60) against centres (100,60) and (160,60)
                // gives 2500 and 100, so the second wins.
                Double minDis = Double.MaxValue;

                // Stays 0 if no container is realized, so such a drop targets the first position.
                int index = 0;
                int curIndex = 0;

                foreach (object item in ItemCtrl.Items)
                {
                    var ctrl = ItemCtrl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
                    if (ctrl != null)
                    {
                        Point point = ctrl.TransformToAncestor(BaseGrid).Transform(new Point(0, 0));

                        point.X += ctrl.ActualWidth / 2;
                        point.Y += ctrl.ActualHeight / 2;
                        var dis = Math.Pow((locate.X - point.X), 2) + Math.Pow((locate.Y - point.Y), 2);
                        if (dis < minDis)
                        {
                            minDis = dis;
                            index = curIndex;
                        }
                    }
                    // Counted even for items with no generated container, so index always matches
                    // the item's position in ItemCtrl.Items.
                    curIndex++;
                }

                HomePageVM.Instance.MoveGameItem(data.iSordId, index, data);

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        private void br_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {

                if (_dragCtrl != null)
                {
                    // Zero start coordinates mark that no press is active, so the ghost moves only
                    // when both are nonzero.
                    if (_startPoint.X != 0 && _startPoint.Y != 0)
                    {
                        Point point = e.GetPosition(BaseGrid);
                        // New ghost offset is the pointer delta since the press plus the item's
                        // original offset: start (100,50), item at (80,40) and pointer at (130,70)
                        // give (110,60).
                        double ddd = point.X - _startPoint.X + _dragPoint.X;
                        double eee = point.Y - _startPoint.Y + _dragPoint.Y;
                        _transform.X = ddd;
                        _transform.Y = eee;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        private void AllGameItems_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (e.NewSize.Height > 0)
                {

                    // The cast applies before the division, so this is integer division; a height
                    // of 240 gives 252/42 = 6 rows, and seven per row makes a page of 42 items.
                    int row = ((int)(e.NewSize.Height + 12) / 42);
                    HomePageVM.Instance.SetOnePageNum(7 * row);
                    // The list is filtered again with the current category and search text so the
                    // new page size takes effect.
                    HomePageVM.Instance.SearchListFilter(HomePageVM.Instance.iCategoryId, HomePageVM.Instance.sSearchGame);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        private void selectItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            try
            {
                Border br = sender as Border;

                if (br != null)
                {
                    GameItem item = br.DataContext as GameItem;
                    if (item != null)
                    {
                        // Passes the inverse of bUserSelected, so each click toggles the game's
                        // selection.
                        HomePageVM.Instance.SelectedGame(item.iGameId, item.sUrls, !item.bUserSelected);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        private void del_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Image br = sender as Image;

                if (br != null)
                {
                    GameItem item = br.DataContext as GameItem;
                    if (item != null)
                    {
                        // The delete icon always deselects, whatever the current state.
                        HomePageVM.Instance.SelectedGame(item.iGameId, item.sUrls, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        private void SearchInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Enter filters by the box's current text and keeps the current category.
                    HomePageVM.Instance.SearchListFilter(HomePageVM.Instance.iCategoryId, SearchInput.Text);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常：" + ex.ToString());
            }
        }

        private void SearchBorder_OnMouseEnter(object sender, MouseEventArgs e)
        {
            SearchBorder.BorderBrush = _hoverBrush;
        }

        private void SearchBorder_OnMouseLeave(object sender, MouseEventArgs e)
        {
            SearchBorder.BorderBrush = _brush;
        }
    }
}
