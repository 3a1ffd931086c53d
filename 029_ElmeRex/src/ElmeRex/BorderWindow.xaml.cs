/*
 * Tracks how many window-state changes have not yet been followed by a resize, and reports where
 * the border element sits on screen.
 */
using System.Windows;
using System.Windows.Media.Effects;
using Zenterix.Association;

namespace ElmeRex
{
    public partial class BorderWindow : NoTitleWindowBase
    {

        public Window MainWin { get; set; }

        public BorderWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Goes up by one on each StateChanged event and down by one on a later SizeChanged event,
        /// but only while MainWin is set, so it never drops below zero.
        /// </summary>
        private int iCount;

        private void BorderWindow_StateChanged(object sender, System.EventArgs e)
        {
            try
            {
                iCount++;
            }
            catch (System.Exception )
            {

            }
        }

        private void Border_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (iCount > 0 && MainWin != null)
                {
                    iCount--;
                }
            }
            catch (System.Exception )
            {

            }
        }

        /// <summary>
        /// Converts the border's top-left corner, (0,0) in its own coordinates, into screen
        /// coordinates.
        /// </summary>
        public Point GetPos()
        {
            return border.PointToScreen(new Point(0, 0));
        }

    }
}
