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

    public class TabSubContacts : UserControl, IComponentConnector
    {
        private bool _contentLoaded;
        internal Grid ContactsGrid;
        internal ListBox lstContacts;

        public TabSubContacts()
        {
            this.InitializeComponent();
        }

        private void Contacts_Scrolled(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer originalSource = e.OriginalSource as ScrollViewer;
                if (originalSource == null) {
                    return;
                }
                if ((originalSource.VerticalOffset != 0.0) && ((originalSource.ScrollableHeight != 0.0) && (originalSource.VerticalOffset == originalSource.ScrollableHeight)))
                {
                    IMVM.Vm.ReqRelationList(3);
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
                Uri resourceLocator = new Uri("/Zenterix.IM;component/view/tabsubcontacts.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.ContactsGrid = (Grid) target;
                    return;

                case 2:
                    this.lstContacts = (ListBox) target;
                    this.lstContacts.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(this.Contacts_Scrolled));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
