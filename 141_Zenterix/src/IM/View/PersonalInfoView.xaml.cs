/*
 * Code-behind for a user control whose layout lives in a compiled XAML resource. The constructor
 * calls InitializeComponent, which loads that markup into this instance. While loading, WPF calls
 * Connect once for each numbered element, and Connect stores the PanelButton and the TextBlock
 * into the internal fields, so those fields stay null until InitializeComponent has run.
 */
namespace Zenterix.IM.View
{
    using Zenterix.IM.Ui;
    using Zenterix.IM.ViewModel;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public class PersonalInfoView : UserControl, IComponentConnector
    {
        internal PanelButton btnSubscribe;
        /// <summary>
        /// Guards InitializeComponent, so the markup is loaded at most once per instance.
        /// </summary>
        private bool _contentLoaded;
        internal TextBlock tbTips;

        public PersonalInfoView()
        {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/personalinfoview.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            // Binds a handler method named in markup to this instance by name;
            // Delegate.CreateDelegate throws if no matching method exists.
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.btnSubscribe = (PanelButton) target;
                    return;

                case 2:
                    this.tbTips = (TextBlock) target;
                    return;
            }
            // Reached only for ids other than 1 and 2, and it just marks the content as loaded.
            this._contentLoaded = true;
        }
    }
}
