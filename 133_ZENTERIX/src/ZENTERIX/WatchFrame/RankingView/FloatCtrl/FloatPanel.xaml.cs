/*
 * Places a separate FloatPlaneWin window exactly over this control's on-screen area and keeps the
 * two in step. On Loaded it walks up the visual tree to find the host window, creates the floating
 * window owned by it, and subscribes to the host's move, resize and state events. On Unloaded it
 * unsubscribes and closes the floating window. Host moves re-place the floating window, and a drag
 * of the floating window moves the host by the matching offset; the floating window's mouse-down
 * flag stops the two handlers from feeding each other. A panel or brush set before Loaded is
 * cached here and applied once the window exists.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    /// <summary>
    /// 悬浮控件
    /// </summary>
    public partial class FloatPanel : UserControl
    {
        /// <summary>
        /// Non-null only between a load and the next unload, since FloatPanel_Unloaded closes the
        /// window and sets this back to null.
        /// </summary>
        private FloatPlaneWin _floatPanleWin = null;
        private Window parentWin = null; // 父窗体
		/// <summary>
		/// _panel and _crBrush cache values given before the floating window exists;
		/// FloatPanel_Loaded replays them onto each newly created window.
		/// </summary>
		private UserControl _panel = null;
        private Brush _crBrush = null;

        /// <summary>
        /// 初始化控件完成后触发。
        /// </summary>
        public event EventHandler InitialFinish;

		public FloatPanel()
		{
            // Computes dDpiScale from the whole screen's device context: the value read with index
            // 88 is divided by 96, so a reading of 144 gives 1.5. If no context is returned, the
            // scale keeps its field default of 1.0.
            IntPtr dc = Win32.GetDC(IntPtr.Zero);
            if (dc != IntPtr.Zero)
            {
                int nDpi = Win32.GetDeviceCaps(dc, 88);
                // The context is released straight after the single read, so no handle is held
                // past the constructor.
                Win32.ReleaseDC(IntPtr.Zero, dc);
                dDpiScale = nDpi / 96.0;
            }
            this.InitializeComponent();
            this.Loaded += FloatPanel_Loaded;
            this.Unloaded += FloatPanel_Unloaded;
		}
		
		void FloatPanel_Loaded(object sender, RoutedEventArgs e)
		{
            try
            {
			    // Climbs parent by parent until a Window is found. If the control is not inside
			    // one, parentWin ends up null, no host events are hooked and UpdateWindowPostion
			    // returns without placing anything.
			    DependencyObject parent = VisualTreeHelper.GetParent(this);
			    while (parent != null && !(parent is Window))
			    {
				    parent = VisualTreeHelper.GetParent(parent);
			    }

			    parentWin = parent as Window;
			    // Loaded can fire again after Unloaded. Because Unloaded clears _floatPanleWin,
			    // each such load builds a fresh window, while a repeated Loaded without an
			    // Unloaded in between does nothing.
			    if ( null == _floatPanleWin )
                {
				    _floatPanleWin = new FloatPlaneWin();
				    _floatPanleWin.Owner = parentWin;
                    // SetFloatCtrl has to run before SetPannel below, because
                    // FloatPlaneWin.SetPannel ignores the panel while its parent control is unset.
                    _floatPanleWin.SetFloatCtrl(this);
                    UpdateWindowPostion();

				    if ( null != _floatPanleWin )
				    {
					    // Only moves of the floating window are sent back to the host. During such
					    // a drag, UpdateWindowPostion returns early, so the resulting host move
					    // does not pull the floating window away from the cursor.
					    _floatPanleWin.LocationChanged += FloatPositionChanged;
				    }
				
				    if ( null != parentWin )
				    {
					    parentWin.LocationChanged += PositionChanged;
					    parentWin.SizeChanged     += PositionChanged;
					    parentWin.StateChanged    += PositionChanged;
				    }

                    if ( null != _floatPanleWin )
                    {
                        _floatPanleWin.SetPannel(_panel);
                    }

                    if (null != _crBrush)
                    {
                        _floatPanleWin.SetBkColor(_crBrush);
                    }

                    // Raised only on the load that creates the window, with null event args, so
                    // handlers can rely on GetFloatWindow returning a live window.
                    if (null != InitialFinish)
                        InitialFinish(this, null);
				}
            }
            catch(Exception)
		    {
			
		    }
	    }
		
		void FloatPanel_Unloaded(object sender, RoutedEventArgs e)
		{
            try
            {
			    DependencyObject parent = VisualTreeHelper.GetParent(this);

			    if ( null != parentWin )
			    {
				    parentWin.LocationChanged -= PositionChanged;
				    parentWin.SizeChanged     -= PositionChanged;
				    parentWin.StateChanged    -= PositionChanged;
			    }
			
			    // RemovePannel detaches the hosted panel before Close, so it is no longer a child
			    // of the discarded window and the next load can add it again.
			    if ( null != _floatPanleWin )
			    {
				    _floatPanleWin.LocationChanged -= FloatPositionChanged;
				    _floatPanleWin.RemovePannel();
				    _floatPanleWin.Close();
				    _floatPanleWin = null;
			    }
            }
		    catch(Exception)
		    {
			
		    }
	    }

        /// <summary>
        /// The brush is stored so that every later load applies it, and it is also applied at once
        /// if the window already exists.
        /// </summary>
        public void SetBkColor(Brush crBrush)
        {
            try
            {
                _crBrush = crBrush;

                if (null != _floatPanleWin)
                {
                    _floatPanleWin.SetBkColor(crBrush);
                }
            }
            catch
            {

            }
        }

	    /// <summary>
	    /// Takes effect only while the floating window exists. A null owner is ignored.
	    /// </summary>
	    public void SetOwner(Window ower)
	    {
            try
            {
		        if ( null != ower )
		        {
			        _floatPanleWin.Owner = ower;
		        }
            }
            catch
            {

            }
	    }

	    public Window GetFloatWindow()
	    {
		    return _floatPanleWin;
	    }

        /// <summary>
        /// Screen pixels per device-independent unit, set once in the constructor. Dividing
        /// PointToScreen results by it gives the units that Window.Left and Top expect.
        /// </summary>
        double dDpiScale = 1.0;
		
		#region 位置同步处理
		
		/// <summary>
		/// 宿主窗口位置改变时同步悬浮窗口的位置处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PositionChanged(object sender, EventArgs e)
		{
            try
            {
                UpdateWindowPostion();
            }
            catch
            {

            }
		}

		/// <summary>
		/// 悬浮窗口位置改变时同步插入控件的宿主窗口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FloatPositionChanged(object sender, EventArgs e)
		{
            try
            {
                UpdateParentPostion();
            }
            catch
            {

            }
		}
		
		/// <summary>
		/// 更新悬浮窗口位置
		/// </summary>
		private void UpdateWindowPostion()
		{
            try
            {
                // Returns while the user is dragging the floating window, so host moves caused by
                // UpdateParentPostion do not move the floating window back under the cursor.
                if (null == parentWin || null == _floatPanleWin || _floatPanleWin.IsMouseDown())
                {
                    return;
                }

                // While the host is hidden, the floating window is hidden too. The next host event
                // that finds the host visible shows it again below.
                if (!parentWin.IsVisible)
                {
                    _floatPanleWin.Hide();
                    return;
                }

                if ( null != _floatPanleWin )
                {
				    // Example at scale 1.5: a control whose top-left sits at screen pixel (300,
				    // 150) puts the window at Left 200, Top 100. Width and Height are copied
				    // straight from ActualWidth and ActualHeight, which are already in
				    // device-independent units.
				    Point pos = this.PointToScreen(new Point());
				
				    _floatPanleWin.Left   = pos.X / dDpiScale;
				    _floatPanleWin.Top    = pos.Y / dDpiScale;
				    _floatPanleWin.Width  = this.ActualWidth;
				    _floatPanleWin.Height = this.ActualHeight;
				
				    if ( !_floatPanleWin.IsVisible)
				    {
					    _floatPanleWin.Show();
				    }
                }
            }
            catch
            {

            }
		}

        /// <summary>
        /// 更新宿主窗口位置
        /// </summary>
        public void UpdateParentPostion()
        {
            try
            {
                // Acts only during a user drag. The host is moved so that this control's offset
                // inside it again lines up with the floating window's new spot.
                if (_floatPanleWin.IsMouseDown())
                {
                    //孩子拖孩子，母亲拖母亲
                    //母亲 空间坐标偏移量
                    Point pos2 = _floatPanleWin.PointToScreen(new Point());
                    //爹拖儿子 偏移量
                    Point posParent2 = parentWin.PointToScreen(new Point());
                    //儿子 偏移量
                    Point pos3 = this.PointToScreen(new Point());

                    // Host Left = floating X + (host X − control X), all converted to
                    // device-independent units. Example at scale 1: host at 100 and control at
                    // 140, with the window dragged to 200, gives host Left 160, which puts the
                    // control back at 200.
                    parentWin.Left = pos2.X / dDpiScale + ((posParent2.X / dDpiScale) - (pos3.X / dDpiScale));
                    parentWin.Top = pos2.Y / dDpiScale + ((posParent2.Y / dDpiScale) - (pos3.Y / dDpiScale));

                }
            }
            catch
            {

            }
        }

	    /// <summary>
	    /// The panel is cached for later loads and handed over at once if the window exists.
	    /// FloatPlaneWin keeps the first panel it gets, so replacing one needs RemovePanel first.
	    /// </summary>
	    public void SetPanel(UserControl panel)
	    {
            try
            {
		        _panel = panel;

                if( null != _floatPanleWin )
                {
                    _floatPanleWin.SetPannel(_panel);
                }
            }
            catch
            {

            }
	    }

	    /// <summary>
	    /// Only detaches the panel from the current window. _panel stays cached, so the next load
	    /// adds it again.
	    /// </summary>
	    public void RemovePanel()
	    {
            try
            {
                if(null != _floatPanleWin)
                {
                    _floatPanleWin.RemovePannel();
                }
            }
            catch
            {

            }
	    }
		#endregion
    }
}
