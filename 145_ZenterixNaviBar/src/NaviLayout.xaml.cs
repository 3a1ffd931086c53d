/*
 * Hosts the navigation bar and switches between two tab pages: the recommended page in defaulGrid
 * and the personal page in personGrid. OnInitialized binds the shared NaviVM and shows defaulGrid.
 * Each grid builds its view the first time it becomes visible, so PersonView is constructed only
 * when the personal tab is first opened. A tab click sends a report event, then hides one grid and
 * shows the other.
 */
namespace Zenterix.NaviBar
{
    using BelvaTra.Report;
    using BelvaTra.UILibrary.UI;
    using Zenterix.MsgBus;
    using Zenterix.NaviBar.LocalProtocal;
    using Zenterix.NaviBar.Model;
    using Zenterix.NaviBar.ViewModel;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Annotations;
    using System.Windows.Controls;
    using Zenterix.NaviBar.Views;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="来自于generated code")]
    public partial class NaviLayout : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the shared NaviVM singleton, which is also the DataContext. The shrink and expand
        /// buttons flip its bShowNavi flag.
        /// </summary>
        private NaviVM _vm;
        private DefaultView defaultView;
        private PersonView personView;

        public NaviLayout()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            try
            {
                //数据初始化
                this.DataContext = _vm = Zenterix.NaviBar.ViewModel.NaviVM.VM;
                // DoInit runs only when NaviVM.VM returned an instance.
                _vm?.DoInit();

                // Making the grid visible raises its IsVisibleChanged once it is actually shown,
                // and that handler creates DefaultView.
                this.defaulGrid.Visibility = System.Windows.Visibility.Visible;

                var personVm = PersonVM.Instance;
            }
            catch (Exception ex)
            {
            }          
        }

        private void OnShrinkClick(object sender, RoutedEventArgs e)
        {
            _vm.bShowNavi = false;
        }

        private void OnExpandClick(object sender, RoutedEventArgs e)
        {
            _vm.bShowNavi = true;
        }

        private void DefaulGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool whose text is "True" or "False", so Parse turns it back
                // into the bool. Only a change to visible does any work.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    // The view is created at most once, and later visibility changes reuse it.
                    if (defaultView == null)
                    {
                        defaultView = new DefaultView();
                        this.defaulGrid.Children.Add(defaultView);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void PersonGrid_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (personView == null)
                    {
                        personView = new PersonView();
                        this.personGrid.Children.Add(personView);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OnPersonClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report call has its own try so that a failed report still lets the tab
                // switch below happen.
                ReportProxy.WelritoEvent("Click/LeftColumn/Mine", "点击/导航栏/我的tab");
            }
            catch (Exception ex)
            {
            }
            // Hidden, unlike Collapsed, keeps the grid's layout space. Either way IsVisible turns
            // false, which PersonView's visibility handlers react to.
            this.defaulGrid.Visibility = System.Windows.Visibility.Hidden;
            this.personGrid.Visibility = System.Windows.Visibility.Visible;
        }

        private void OnRecommandClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/LeftColumn/Recomm", "点击/导航栏/推荐tab");
            }
            catch (Exception ex)
            {
            }
            this.personGrid.Visibility = System.Windows.Visibility.Hidden;
            this.defaulGrid.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
