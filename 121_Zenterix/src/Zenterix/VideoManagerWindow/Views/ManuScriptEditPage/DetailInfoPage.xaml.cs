/*
 * Code-behind for the detail-info editor. It turns keystrokes in a label input box into label
 * edits on the shared ManuScriptEditViewModel, fetched through Instance() rather than the
 * control's DataContext. Enter adds the typed text as a label and clears the box; Backspace on an
 * already empty box removes the last label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.VideoManagerWindow.ViewModel;

namespace Zenterix.VideoManagerWindow.Views.ManuScriptEditPage
{
    /// <summary>
    /// DetailInfoPage.xaml 的交互逻辑
    /// </summary>
    public partial class DetailInfoPage : UserControl
    {
        public DetailInfoPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void LabelInputTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    var vTextBox = sender as TextBox;
                    if (vTextBox == null)
                    {
                        return;
                    }
                    // Does nothing when the shared instance is null.
                    ManuScriptEditViewModel vModel = ManuScriptEditViewModel.Instance();
                    if (vModel == null)
                    {
                        return;
                    }
                    //if we have input,we add,and clean the textboxs
                    if (vTextBox.Text.Length > 0)
                    {
                        // Clearing right after adding leaves the box ready for the next label;
                        // pressing Enter on empty text adds nothing.
                        vModel.DoAddLabelItem(vTextBox.Text);
                        vTextBox.Text = "";
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Handled in the preview phase, so the check sees the text before the key removes a
        /// character: typing "a" then Backspace leaves length 1 here and deletes nothing, and only
        /// the next Backspace, on the empty box, removes a label.
        /// </summary>
        private void LabelInputTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                try
                {
                    if (e.Key == Key.Back)
                    {
                        var vTextBox = sender as TextBox;
                        if (vTextBox == null)
                        {
                            return;
                        }
                        ManuScriptEditViewModel vModel = ManuScriptEditViewModel.Instance();
                        if (vModel == null)
                        {
                            return;
                        }
                        //if the text boxs is clean,we delete the last one lebel
                        if (vTextBox.Text.Length <= 0)
                        {
                            vModel.DeleteLastLabelItem();
                        }
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
