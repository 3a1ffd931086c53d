/*
 * Keeps one shared MainLayout, created on first use, and attaches it to whichever Grid is passed
 * in.
 */
using System.Collections.Generic;

using System.Windows.Controls;

namespace Zenterix.RoomExtra.Module.GiftWorldBanner
{
    public class Impl
    {
        private static MainLayout _ctrl;

        //创建大屏效果层
        public static void CreateWorldBannerLayout(Grid gr)
        {
            if (_ctrl == null)
            {
                _ctrl = new MainLayout();
            }

            if (_ctrl.Parent == null)
            {
                gr.Children.Add(_ctrl);
            }
            else if (_ctrl.Parent != gr)
            {
                // Moves the control from its current Grid into gr; if the current parent is not a
                // Grid, the control stays where it is.
                var sourcegr = _ctrl.Parent as Grid;
                if (sourcegr != null)
                {
                    sourcegr.Children.Remove(_ctrl);
                    gr.Children.Add(_ctrl);
                }
            }
        }
    }
}
