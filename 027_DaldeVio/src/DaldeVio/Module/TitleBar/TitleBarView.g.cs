#pragma warning disable 1591

namespace DaldeVio.Module.TitleBar {
    
    
    /// <summary>
    /// TitleBarView
    /// </summary>
    public partial class TitleBarView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 62 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Grid TitleRootGrid;
        
        #line default
        #line hidden
        
        
        #line 69 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Button FocusBtn;
        
        #line default
        #line hidden
        
        
        #line 70 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Image imgLogo;
        
        #line default
        #line hidden
        
        
        #line 79 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal BelvaTra.UI.Controls.Buttons.FXIconButton BtnGoBack;
        
        #line default
        #line hidden
        
        
        #line 86 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal BelvaTra.UI.Controls.Buttons.FXIconButton BtnRefresh;
        
        #line default
        #line hidden
        
        
        #line 100 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.StackPanel RightStackPanel;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal BelvaTra.UI.Controls.Buttons.FXIconButton OpenLiveBtn;
        
        #line default
        #line hidden
        
        
        #line 113 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal BelvaTra.UI.Controls.Buttons.FXIconButton SeeLiveBtn;
        
        #line default
        #line hidden
        
        
        #line 174 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Grid BoosterGrid;
        
        #line default
        #line hidden
        
        
        #line 179 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Grid GameCenterGrid;
        
        #line default
        #line hidden
        
        
        #line 199 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Grid IMContainer;
        
        #line default
        #line hidden
        
        
        #line 216 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal System.Windows.Controls.Grid SettingGrid;
        
        #line default
        #line hidden
        
        
        #line 218 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
        internal BelvaTra.UI.Controls.Buttons.FXLIconButton SettingBtn;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.5.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DaldeVio;V7.76.1.0;component/module/titlebar/titlebarview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.5.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.TitleRootGrid = ((System.Windows.Controls.Grid)(target));
            
            #line 62 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.TitleRootGrid.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.TitleRootGrid_MouseLeftButtonDown);
            
            #line default
            #line hidden
            return;
            case 2:
            this.FocusBtn = ((System.Windows.Controls.Button)(target));
            return;
            case 3:
            this.imgLogo = ((System.Windows.Controls.Image)(target));
            return;
            case 4:
            this.BtnGoBack = ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target));
            
            #line 79 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.BtnGoBack.Click += new System.Windows.RoutedEventHandler(this.btnGoBack_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.BtnRefresh = ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target));
            
            #line 86 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.BtnRefresh.Click += new System.Windows.RoutedEventHandler(this.btnRefresh_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.RightStackPanel = ((System.Windows.Controls.StackPanel)(target));
            
            #line 100 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.RightStackPanel.SizeChanged += new System.Windows.SizeChangedEventHandler(this.RightStackPanel_OnSizeChanged);
            
            #line default
            #line hidden
            return;
            case 7:
            this.OpenLiveBtn = ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target));
            
            #line 102 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.OpenLiveBtn.Click += new System.Windows.RoutedEventHandler(this.OnClickAnchor);
            
            #line default
            #line hidden
            return;
            case 8:
            this.SeeLiveBtn = ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target));
            
            #line 113 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.SeeLiveBtn.Click += new System.Windows.RoutedEventHandler(this.OnClickAudience);
            
            #line default
            #line hidden
            return;
            case 9:
            
            #line 134 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnClickRecharge);
            
            #line default
            #line hidden
            return;
            case 10:
            this.BoosterGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 11:
            this.GameCenterGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 12:
            
            #line 189 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            ((BelvaTra.UI.Controls.Buttons.FXIconButton)(target)).Click += new System.Windows.RoutedEventHandler(this.OnIMClick);
            
            #line default
            #line hidden
            return;
            case 13:
            this.IMContainer = ((System.Windows.Controls.Grid)(target));
            return;
            case 14:
            this.SettingGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 15:
            this.SettingBtn = ((BelvaTra.UI.Controls.Buttons.FXLIconButton)(target));
            
            #line 218 "..\..\..\..\Module\TitleBar\TitleBarView.xaml"
            this.SettingBtn.Click += new System.Windows.RoutedEventHandler(this.OnSettingClick);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
