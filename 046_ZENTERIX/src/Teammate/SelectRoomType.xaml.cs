/*
 * Lets the user start creating a voice room from a small chooser window. The create handler hides
 * the chooser and runs a modal room-creation dialog. On confirmation it sends a create request
 * through the shared TeammateViewModel singleton and closes; otherwise it shows the chooser again.
 * The presenter flag given at construction is passed to each creation dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix;
using Zenterix.MessageBus;
using Zenterix.Teammate;
using Zenterix.Teammate.ViewModel;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Interaction logic for SelectRoomType.xaml
    /// </summary>
    public partial class SelectRoomType : Window
    {
        private CreateRoomWindow _createWin;
        private bool IsPresenter;

        public SelectRoomType(bool bPresenter)
        {
            IsPresenter = bPresenter;
            InitializeComponent();

        }

        /// <summary>
        /// ShowDialog blocks until the creation dialog closes, so bConfirm and the entered values
        /// are read only after the user has finished. Hiding first keeps the chooser out of view in
        /// the meantime.
        /// </summary>
        private void CreateClick(object sender, RoutedEventArgs e)
        {
            Hide();

            _createWin = new CreateRoomWindow(IsPresenter);
            _createWin.bTagLayoutVisible = false;
            _createWin.Owner = GetWindow(this);
            _createWin.ShowDialog();

            if (_createWin.bConfirm)
            {
                TeammateViewModel.Instance().ReqCreateRoomWithLivingRoom(_createWin.sRoomName, _createWin.sPassword,
                    _createWin.iRoomNum, _createWin.Forbid);
                TeammateViewModel.Instance().ShowDialogCmd?.Execute(null);
                TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Create", "");
            }
            else
            {
                TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Cancel", "");
            }
            if (_createWin.bConfirm)
            {
                Close();
            }
            else
            {
                Show();
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
