using NORVETOR.KaiheiComponent.ViewModules;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NORVETOR.KaiheiComponent
{
    /// <summary>
    /// The play-together room's pane: title, game and notice, which the owner edits, over the room's chat.
    /// </summary>
    public partial class KaiheiLayout : UserControl
    {
        private KaiheiVM m_vm;

        public KaiheiLayout()
        {
            InitializeComponent();
            m_vm = (KaiheiVM)(DataContext = new KaiheiVM(this));
        }

        private void OnTitleLostFocus(object sender, RoutedEventArgs e)
        {
            m_vm.ModifyTitle();
        }

        private void OnNoticeLostFocus(object sender, RoutedEventArgs e)
        {
            m_vm.ModifyNotice();
        }

        private void OnGameDropDownClosed(object sender, EventArgs e)
        {
            m_vm.ModifyGameName();
        }
    }
}
