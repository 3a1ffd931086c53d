/*
 * Code-behind for a presenter list control. An edit button toggles the category drop-down, and a
 * send button opens a modal invitation letter for the presenter stored in its Tag. A category
 * change pushes that category's id and games into the shared AssociationViewModel.VM and resets
 * the game box to its first entry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Zenterix.Association.ViewModel;
using Zenterix.Association.Model;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// PotentialPresenter.xaml 的交互逻辑
    /// </summary>
    public partial class PotentialPresenter : System.Windows.Controls.UserControl
    {
        public PotentialPresenter()
        {
            InitializeComponent();
            this.UseLayoutRounding = true; 
        }
        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                if (btn == null)
                {
                    return;
                }

                // The button's Tag names the combo box to toggle, and only "CateCbx" is acted on.
                // A null Tag throws here and the exception is swallowed.
                string ctrlName = btn.Tag.ToString();
                if (string.IsNullOrEmpty(ctrlName))
                {
                    return;
                }

                if (ctrlName == "CateCbx")
                {
                    CateCbx.IsDropDownOpen = !CateCbx.IsDropDownOpen;
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void SendInvitationBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Ui.SendInvitationBtn btn = sender as Ui.SendInvitationBtn;
                if (btn == null)
                {
                    return;
                }

                // The button's Tag carries the presenter record whose lUid, sNickName and lYYId
                // fill the letter.
                ZENTERIX.guildGetPrersenterInfo info = btn.Tag as ZENTERIX.guildGetPrersenterInfo;
                if (info == null)
                {
                    return;
                }

                // The letter is prefilled with the guild description and contact cached on the
                // view model.
                string guildDesc = AssociationViewModel.VM.InvitationGuildDescCache;
                string guildContact = AssociationViewModel.VM.InvitationContactCache;

                InvitationLetterWnd letterWnd = new InvitationLetterWnd();
                // Owning the dialog by the hosting window keeps it above that window; ShowDialog
                // blocks until the letter closes.
                letterWnd.Owner = Window.GetWindow(this);
                letterWnd.InitContent(info.lUid, info.sNickName, info.lYYId, guildDesc, guildContact, InvitetionMode.INVITETIONMODE_RECRUITMODE);
                letterWnd.ShowDialog();
            }
            catch (Exception ex)
            {

            }
        }

        private void CategroyCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Marking the routed event handled stops it bubbling up to ancestor controls.
                e.Handled = true;

                ComboBox cateCbx = sender as ComboBox;
                if (cateCbx == null)
                {
                    return;
                }

                InvitationCategoryModel cateModel = cateCbx.SelectedItem as InvitationCategoryModel;
                if (cateModel == null)
                {
                    return;
                }

                // Sets the current category id and assigns its vGame list to both vGurGameInfos
                // and vGameInfosBak, then moves GameCbx to index 0.
                AssociationViewModel.VM.CurCateId = cateModel.CateId;
                AssociationViewModel.VM.vGurGameInfos = cateModel.vGame;
                AssociationViewModel.VM.vGameInfosBak = cateModel.vGame;
                GameCbx.SetSelectIndex(0);
            }
            catch (Exception ex)
            {

            }
        }
    }
}
