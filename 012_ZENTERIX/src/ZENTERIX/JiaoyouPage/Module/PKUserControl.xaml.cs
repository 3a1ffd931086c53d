/*
 * One shared PK panel, created lazily on first use of Instance and bound to JiaoyouVM, which
 * SetContainer moves between host grids.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.UI.Controls;
using BelvaTra.MsgBox;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra.MsgBus;
using Wup.Jce;
using VelreNex.SolvoVo;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// PKUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class PKUserControl
    {
        #region 单实例
        static public PKUserControl Instance => lazyInstance.Value;
        private static readonly Lazy<PKUserControl> lazyInstance = new Lazy<PKUserControl>(() => new PKUserControl());
        #endregion
        public PKUserControl()
        {
            InitializeComponent();
            this.DataContext = JiaoyouVM.Instance;
        }
        public void SetContainer(Grid gr)
        {
            try
            {
                // Moving to a new grid clears every child of the old Grid parent, not only this
                // control.
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }

                // The control is added only to an empty grid; a grid that already has children is
                // left unchanged.
                if (gr.Children.Count == 0) gr.Children.Add(this);
            }
            catch { }
        }
    }
}
