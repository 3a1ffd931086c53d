/*
 * Code-behind for the cloud-game panel. It listens to the GameList control's CodeTextChangeEvent
 * and copies each new text into the view model's cloudGameRoomGameListGameSelected. This lets
 * typed or picked text become the game name sent when the room is created.
 */
using System.Windows;
using System.Windows.Controls;
using PeldaVo.MainFrame.Module.TitleBar.Controls;
using ZENTERIX;
using PeldaVo.Base;
using PeldaVo.Base.User;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.MainFrame.Module.DataInfo;
using PeldaVo.Base.Utility;
using BelvaTra.UI;
using BelvaTra.Log;

namespace PeldaVo.MainFrame.Module.TitleBar.Views
{
    /// <summary>
    /// Interaction logic for CreateCloudGameRoomChildView.xaml
    /// </summary>
    public partial class CreateCloudGameRoomChildView : UserControl
    {
        public CreateCloudGameRoomChildView() {
            InitializeComponent();
            // The handler is attached once, right after the XAML has created GameList.
            GameList.CodeTextChangeEvent += new System.EventHandler<string>(OnCodeTextChange);
        }

        private void OnCodeTextChange(object sender, string codeText) {
            try {
                // The text is written only when the DataContext is a CreateRoomVM; otherwise it is
                // ignored.
                CreateRoomVM createRoomVM = DataContext as CreateRoomVM;
                if (createRoomVM != null) {
                    createRoomVM.cloudGameRoomGameListGameSelected = codeText;
                }
            }
            catch (System.Exception) { }
        }
    }
}
