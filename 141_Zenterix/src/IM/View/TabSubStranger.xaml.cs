/*
 * Code-behind for a stranger-list tab that loads its compiled markup in the constructor. During
 * that load, Connect receives the named Grid and ListBox by numeric id and keeps them in internal
 * fields. Until InitializeComponent completes, both fields are null.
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

    public class TabSubStranger : UserControl, IComponentConnector
    {
        /// <summary>
        /// Once true, later InitializeComponent calls skip loading the markup.
        /// </summary>
        private bool _contentLoaded;
        internal Grid Grid_Stranger;
        internal ListBox lstStranger;

        public TabSubStranger()
        {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/tabsubstranger.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            // Id 1 is the grid and id 2 the list; the casts must match the element types declared
            // in the markup.
            switch (connectionId)
            {
                case 1:
                    this.Grid_Stranger = (Grid) target;
                    return;

                case 2:
                    this.lstStranger = (ListBox) target;
                    return;
            }
            // Any other id only marks the content as loaded.
            this._contentLoaded = true;
        }
    }
}
