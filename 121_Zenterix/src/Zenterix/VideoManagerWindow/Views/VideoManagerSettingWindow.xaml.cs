/*
 * Settings dialog for the video manager that copies values from the VideoMgrSettings singleton
 * into its controls and writes each change straight back. A combo box offers upload limits 1 to 5
 * with the stored iMaxUploadFileCount preselected, and three check boxes show reminder flags.
 * Every edit updates the singleton and calls SaveSettingsToFile immediately, so there is no apply
 * or cancel step. A new upload limit also makes the upload manager call UploadAvailableFile.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.VideoManagerWindow.Model;

namespace Zenterix.VideoManagerWindow.Views
{
    /// <summary>
    /// Interaction logic for VideoManagerSettingWindow.xaml
    /// </summary>
    public partial class VideoManagerSettingWindow : Window
    {
        /// <summary>
        /// Item source for UploadCountCbx, holding the limits as strings whose positions match the
        /// combo box's SelectedIndex.
        /// </summary>
        ObservableCollection<string> UploadCountList = new ObservableCollection<string>();
        public VideoManagerSettingWindow()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // A left press on the window starts DragMove in the handler below, so the window can
            // be moved by its body.
            this.MouseLeftButtonDown += VideoManagerSettingWindow_MouseLeftButtonDown;
            _DoInit();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void VideoManagerSettingWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// A click on the text box toggles the combo box's drop-down, opening a closed list or
        /// closing an open one.
        /// </summary>
        private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UploadCountCbx.IsDropDownOpen = !UploadCountCbx.IsDropDownOpen;
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Must run after InitializeComponent because it writes to named controls. If the stored
        /// limit is outside 1 to 5, e.g. 8, no item matches and SelectedIndex stays -1. A selection
        /// made here matches the stored value, so the change handler saves nothing.
        /// </summary>
        private void _DoInit()
        {
            var settings = VideoMgrSettings.Instance();
            string sCurrentCount = settings.iMaxUploadFileCount.ToString();
            UploadCountList.Add("1");
            UploadCountList.Add("2");
            UploadCountList.Add("3");
            UploadCountList.Add("4");
            UploadCountList.Add("5");

            this.UploadCountCbx.ItemsSource = UploadCountList;
            for (int i = 0; i < UploadCountList.Count; ++i)
            {
                if (sCurrentCount == UploadCountList[i])
                {
                    this.UploadCountCbx.SelectedIndex = i;
                    break;
                }
            }

            this.MainWndCloseCheckBox.IsChecked = settings.bRemindMeWhenHasLoadingFile;
            this.EditWndCloseCheckBox.IsChecked = settings.bRemindMeOnCloseEditWindow;
            this.UploadFinishCheckBox.IsChecked = settings.bRemindMeOnUploadFileFinish;
        }

        /// <summary>
        /// Skips a cleared selection (index -1) and acts only on a real change: moving from 2 to 4
        /// stores 4, saves the file and calls UploadAvailableFile, while picking the same value
        /// again does nothing.
        /// </summary>
        private void UploadCountCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectedIndex = this.UploadCountCbx.SelectedIndex;
            if (selectedIndex >= 0 && selectedIndex < UploadCountList.Count)
            {
                // TryParse overwrites this starting value, with 0 if parsing fails; the list holds
                // only digit strings, so parsing succeeds.
                int right = 2;
                if (int.TryParse(UploadCountList[selectedIndex], out right))
                {
                    var settings = VideoMgrSettings.Instance();
                    if (settings.iMaxUploadFileCount != right)
                    {
                        settings.iMaxUploadFileCount = right;
                        settings.SaveSettingsToFile();
                        FileUploadManagerImpl.Instance().UploadAvailableFile();
                    }
                }
            }
        }

        /// <summary>
        /// The fallback of true applies only when IsChecked is null, the indeterminate state of a
        /// three-state box; each click saves the flag at once.
        /// </summary>
        private void MainWndCloseCheckBox_Click(object sender, RoutedEventArgs e)
        {
            var settings = VideoMgrSettings.Instance();
            settings.bRemindMeWhenHasLoadingFile = MainWndCloseCheckBox.IsChecked ?? true;
            settings.SaveSettingsToFile();
        }

        private void EditWndCloseCheckBox_Click(object sender, RoutedEventArgs e)
        {
            var settings = VideoMgrSettings.Instance();
            settings.bRemindMeOnCloseEditWindow = EditWndCloseCheckBox.IsChecked ?? true;
            settings.SaveSettingsToFile();
        }

        private void UploadFinishCheckBox_Click(object sender, RoutedEventArgs e)
        {
            var settings = VideoMgrSettings.Instance();
            settings.bRemindMeOnUploadFileFinish = UploadFinishCheckBox.IsChecked ?? true;
            settings.SaveSettingsToFile();
        }
    }
}
