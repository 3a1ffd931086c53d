namespace Zenterix.IM.View
{
    using Zenterix.IM.ViewModel;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;

    public class RecvSettingWnd : Window, IComponentConnector
    {
        private bool _contentLoaded;
        private bool bRet { get; set; }

        public RecvSettingWnd()
        {
            base.DataContext = IMVM.Vm;
            this.InitializeComponent();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.BtnOK_Click(sender, e);
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.bRet = true;
                base.Close();
                IMVM.Vm.SetReceiveConfig();
            }
            catch
            {
            }
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    base.DragMove();
                }
            }
            catch
            {
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/recvsettingwnd.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                ((Grid) target).MouseDown += new MouseButtonEventHandler(this.Grid_MouseDown);
            }
            else if (connectionId == 2)
            {
                ((Button) target).Click += new RoutedEventHandler(this.BtnOK_Click);
            }
            else if (connectionId == 3)
            {
                ((Button) target).Click += new RoutedEventHandler(this.BtnClose_Click);
            }
            else
            {
                this._contentLoaded = true;
            }
        }

        public bool ShowSettingWnd()
        {
            try
            {
                base.Owner = IMVM.Vm.MainWin;
                base.ShowDialog();
                return this.bRet;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
