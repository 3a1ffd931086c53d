/*
 * Hosts the component registered under "interactiveview" inside chatLayout. The first time the
 * control loads or becomes visible, LoadCommponent looks the component up and lets it add its UI
 * to chatLayout.Children. The result is kept in activeComm, so later triggers do nothing. A failed
 * lookup leaves the field null and is retried on the next trigger.
 */
using DaldeVio.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using System.Xml.Serialization;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdPage;
using Zenterix.Component;

namespace DaldeVio.Layout
{
    /// <summary>
    /// RightLayout.xaml 的交互逻辑
    /// </summary>
    public partial class RightLayout : UserControl
    {
        /// <summary>
        /// Stays null until a lookup succeeds; once set it blocks further lookups, so the
        /// component's UI is added to chatLayout only once.
        /// </summary>
        private IZenterixComponent activeComm = null;
        public RightLayout()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(RightLayout_Loaded);
        }

 

        private void RightLayout_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadCommponent();
            }
            catch
            {
            }
        }

        private void RightLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue holds a boxed bool, so its text is "True" or "False"; only a change to
                // visible loads the component.
                if (Boolean.Parse(e.NewValue.ToString()))
                {
                    LoadCommponent();
                }
            }
            catch
            {
            }
        }

        private void LoadCommponent()
        {
            try
            {
                if (activeComm == null)
                {
                    // A null result is not stored, so the next load or visibility change repeats
                    // the lookup.
                    activeComm = IZenterixComponent.GetComAction("interactiveview");

                    if (activeComm != null)
                    {
                        activeComm.CreateUIElement(chatLayout.Children);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
