#pragma warning disable 1591

namespace DaldeVio.Module.Setting {
    
    
    /// <summary>
    /// SettingPopup
    /// </summary>
    public partial class SettingPopup : System.Windows.Controls.Primitives.Popup, System.Windows.Markup.IComponentConnector {
        
        
        #line 8 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal DaldeVio.Module.Setting.SettingPopup SettingPopUp;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal System.Windows.Controls.StackPanel SettingPopUpStackPanel;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal DaldeVio.Module.Setting.UI.SettingItemCtrl RefreshItemCtrl;
        
        #line default
        #line hidden
        
        
        #line 47 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal System.Windows.Controls.Grid GridSkin;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal DaldeVio.Module.Setting.UI.SettingItemCtrl lightRadio;
        
        #line default
        #line hidden
        
        
        #line 85 "..\..\..\..\Module\Setting\SettingPopup.xaml"
        internal DaldeVio.Module.Setting.UI.SettingItemCtrl darkRadio;
        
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
            System.Uri resourceLocater = new System.Uri("/DaldeVio;V7.76.1.0;component/module/setting/settingpopup.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Module\Setting\SettingPopup.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.5.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "9.0.5.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.SettingPopUp = ((DaldeVio.Module.Setting.SettingPopup)(target));
            return;
            case 2:
            this.SettingPopUpStackPanel = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 3:
            this.RefreshItemCtrl = ((DaldeVio.Module.Setting.UI.SettingItemCtrl)(target));
            return;
            case 4:
            this.GridSkin = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.lightRadio = ((DaldeVio.Module.Setting.UI.SettingItemCtrl)(target));
            return;
            case 6:
            this.darkRadio = ((DaldeVio.Module.Setting.UI.SettingItemCtrl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
