/*
 * Window that hosts a single panel inside ParentFloatPlaneWin and lets the user drag it with the
 * left mouse button. It holds at most one panel: SetPannel adds one only when none is held and
 * SetFloatCtrl has been called, and RemovePannel takes it out again. The _mouseDown flag stays
 * true for the span of a drag, and FloatPanel reads it to tell user drags from moves it makes
 * itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    /// <summary>
    /// Interaction logic for FloatPlaneWin.xaml
    /// </summary>
    public partial class FloatPlaneWin : Window
    {
        private FloatPanel parentCtrl = null; //父控件
		private bool _mouseDown = false;
		private UserControl _panle = null;
		
        public FloatPlaneWin()
        {
            InitializeComponent();
        }

        ~FloatPlaneWin()
        {
            try
            {
                // Detaches a still-held panel when the window is finalized.
                if ((_panle != null) && (ParentFloatPlaneWin != null))
                {
                    ParentFloatPlaneWin.Children.Remove(_panle);
                }
            }
            catch
            {

            }

        }

        public void SetPannel(UserControl panle)
        {
            try
            {
                // A second call while a panel is held is ignored. So are a null panel and a call
                // made before SetFloatCtrl.
                if ((null == _panle) && (null != panle) && (null != parentCtrl))
                {
                    this.ParentFloatPlaneWin.Children.Add(panle);
                    _panle = panle;
                }
            }
            catch (Exception)
            {

            }
        }

        public void RemovePannel()
        {
            try
            {
                if ((null != _panle) && (null != parentCtrl))
                {
                    this.ParentFloatPlaneWin.Children.Remove(_panle);
                    _panle = null;
                }
            }
            catch
            {

            }
        }

        public void SetBkColor(Brush crBrush)
        {
            try
            {
                if (null != ParentFloatPlaneWin)
                {
                    this.ParentFloatPlaneWin.Background = crBrush;
                }
            }
            catch
            {

            }
        }
		
		public void SetFloatCtrl(FloatPanel ctrl)
		{
			parentCtrl = ctrl;
		}
		
		public bool IsMouseDown()
		{
			return _mouseDown;
		}
		
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove returns only when the button is released, so _mouseDown stays true
                // through the whole drag and every LocationChanged raised during it sees the flag
                // set.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;

                    DragMove();
                    _mouseDown = false;
                }
            }
            catch (Exception)
            {
 
            }
		}
		
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
            try
            {
                base.OnMouseLeftButtonUp(e);
                // Clears the flag on button-up as well, so it cannot stay set if the down handler
                // leaves before its own reset.
                _mouseDown = false;
            }
            catch (Exception)
            {
 
            }
		}
    }
}
