/*
 * Code-behind for a message tab. The constructor loads the compiled markup through
 * InitializeComponent, and the loader then passes each numbered element to Connect. Connect stores
 * the grid, the chat ListBox and the settings StackPanel into internal fields, so those fields are
 * usable only after the constructor finishes. No event handlers are attached here.
 */
namespace Zenterix.IM.View
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    public class TabSubMsgView : UserControl, IComponentConnector
    {
        /// <summary>
        /// Set before LoadComponent runs, so a repeated InitializeComponent call does nothing.
        /// </summary>
        private bool _contentLoaded;
        internal Grid Grid_Msg;
        internal ListBox lstChat;
        internal StackPanel settingPanel;

        public TabSubMsgView()
        {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/tabsubmsgview.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            // Each id matches one named element in the markup; the cast throws if the element type
            // changes there without a matching change here.
            switch (connectionId)
            {
                case 1:
                    this.Grid_Msg = (Grid) target;
                    return;

                case 2:
                    this.lstChat = (ListBox) target;
                    return;

                case 3:
                    this.settingPanel = (StackPanel) target;
                    return;
            }
            // Unknown ids fall through to here and only set the loaded flag.
            this._contentLoaded = true;
        }
    }
}
