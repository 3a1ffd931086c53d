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
    using System.Windows.Markup;

    public class SearchResultView : UserControl, IComponentConnector
    {
        private bool _contentLoaded;
        internal Grid SearchResultGrid;

        public SearchResultView()
        {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/searchresultview.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.SearchResultGrid = (Grid) target;
                    return;

                case 2:
                    ((ListBox) target).AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(this.SearchAnchor_Scrolled));
                    return;

                case 3:
                    ((ListBox) target).AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(this.SearchUser_Scrolled));
                    return;
            }
            this._contentLoaded = true;
        }

        private void SearchAnchor_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                this.SearchScrollImpl(sender, e);
            }
            catch
            {
            }
        }

        private void SearchScrollImpl(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer originalSource = e.OriginalSource as ScrollViewer;
                if (originalSource == null) {
                    return;
                }
                if ((originalSource.VerticalOffset != 0.0) && ((originalSource.ScrollableHeight != 0.0) && (originalSource.VerticalOffset == originalSource.ScrollableHeight)))
                {
                    IMVM.Vm.ReqSearch(IMVM.Vm.sSearchInput, true);
                }
            }
            catch
            {
            }
        }

        private void SearchUser_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                this.SearchScrollImpl(sender, e);
            }
            catch
            {
            }
        }
    }
}
