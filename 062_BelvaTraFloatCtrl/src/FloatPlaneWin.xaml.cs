/*
 * Owned window that holds one UserControl for FloatPanel inside ParentGrid, can be dragged with
 * the left button, and exposes the drag flag FloatPanel reads. A panel is added only after
 * SetFloatCtrl has run and only while no panel is held; RemovePannel takes it back out.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BelvaTra.FloatCtrl
{
    /// <summary>
    /// Interaction logic for FloatPlaneWin.xaml
    /// </summary>
    public partial class FloatPlaneWin : Window
    {
        FloatPanel parentCtrl = null;
        private bool _mouseDown = false;

        /// <summary>
        /// The panel currently placed in ParentGrid, or null when none is held.
        /// </summary>
        private UserControl _panle = null;
        public FloatPlaneWin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If a panel is still held at finalization, it is removed from the grid; any error there
        /// is swallowed.
        /// </summary>
        ~FloatPlaneWin()
        {
            try
            {
                if (_panle != null && ParentGrid != null)
                {
                    ParentGrid.Children.Remove(_panle);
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
                // Adds only the first panel. A second call while one is held, a null panel, or a
                // call before SetFloatCtrl does nothing.
                if (_panle == null && panle != null && parentCtrl != null)
                {
                    ParentGrid.Children.Add(panle);
                    _panle = panle;
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Does nothing unless a panel is held and SetFloatCtrl has run; afterwards SetPannel can
        /// accept a panel again.
        /// </summary>
        public void RemovePannel()
        {
            if (_panle != null && parentCtrl != null)
            {
                ParentGrid.Children.Remove(_panle);
                _panle = null;
            }
        }

        public void SetBkColor(System.Windows.Media.Brush crBrush)
        {
            if (ParentGrid != null)
            {

                // The background goes on the grid behind the hosted panel, not on the window.
                ParentGrid.Background = crBrush;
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
                // DragMove returns only on button release, so _mouseDown is true throughout the
                // drag that FloatPanel follows.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    _mouseDown = true;
                    this.DragMove();
                    _mouseDown = false;
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonUp(e);
                // Also resets the flag for releases that did not end a DragMove.
                _mouseDown = false;
            }
            catch (System.Exception ex)
            {

            }
        }


    }
}
