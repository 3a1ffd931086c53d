/*
 * A user control kept as one lazily created instance, which SetContainer moves between Grid hosts.
 * It empties the grid it leaves and joins the new grid only when that grid has no children.
 */
using System.Windows.Markup;

using Zenterix.ExtraBoxs.Module.TVView.UI;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;

using BelvaTra;
using BelvaTra.UI;

using ZENTERIX;

using System;
using System.Windows;
using System.Windows.Controls;

using Zenterix.ExtraBoxs.Module.TVView.Module;
using System.Windows.Media.Effects;
using System.Windows.Threading;


namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// TVThemeCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class TVThemeCtrl : UserControl
    {
        //控件单实例化
        private static Lazy<Zenterix.ExtraBoxs.Module.TVView.Module.TVThemeCtrl> lazyInstance = new Lazy<Zenterix.ExtraBoxs.Module.TVView.Module.TVThemeCtrl>(() => { return new Zenterix.ExtraBoxs.Module.TVView.Module.TVThemeCtrl(); });

        /// <summary>
        /// The first read builds the control, so it must happen on the UI thread. Lazy's default
        /// mode makes every later read return that same object.
        /// </summary>
        public static Zenterix.ExtraBoxs.Module.TVView.Module.TVThemeCtrl Instance { get { return lazyInstance.Value; } }

        public TVThemeCtrl()
        {
            InitializeComponent();
          
        }
        public void SetContainer(Grid gr)
        {
            try
            {
                // This clears every child of the old grid, not only this control. A parent that is
                // not a Grid is left untouched, and the Add below then throws and is swallowed.
                if (Parent != null && Parent != gr)
                {
                    (Parent as Grid)?.Children.Clear();
                }


                // Example: moving from grid A to an empty grid B clears A and adds the control
                // here. Calling again with B sees Count 1 and skips, and a B that already holds
                // other children never receives the control.
                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch
            {
            }
        }
    }
}
