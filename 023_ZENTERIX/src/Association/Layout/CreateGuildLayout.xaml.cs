/*
 * Drives the guild creation form. The user picks a logo image, which is size-checked and then
 * cropped in PhotoEditWnd, which hands back a URL. The user then types a name and a description
 * and submits them through AssociationViewModel.VM.ReqCreateGuild. guildLogoUrl carries the URL
 * from the logo handler to the submit handler. The RefreshEvent subscription clears it, together
 * with the image, name, tip and description, whenever the view model reports the create state. The
 * name is checked live while typing and again on submit, using the same character rules.
 */
using BelvaTra;
using BelvaTra.MsgBox;
using Zenterix.Association.Func;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// CreateGuildLayout.xaml 的交互逻辑
    /// </summary>
    public partial class CreateGuildLayout : UserControl
    {
        /// <summary>
        /// Guards the one-time RefreshEvent subscription in InitAction and is set only once a view
        /// model was found.
        /// </summary>
        private bool IsInit = false;
        /// <summary>
        /// Holds the URL returned by the crop dialog. Submission is refused while it is empty, and
        /// a create-state refresh resets it.
        /// </summary>
        private String guildLogoUrl = "";

        public CreateGuildLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }

        private void InitAction()
        {
            try
            {
                if (IsInit) return;
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += nav =>
                    {
                        try
                        {
                            // Resets the form each time the view model switches to the create
                            // layout, so a new visit does not show the previous logo, name or
                            // description.
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_CREATE)
                            {
                                photoImage.Source = null;
                                guildLogoUrl = "";
                                nameTB.Text = "";
                                nameTip.Text = "";
                                descTB.Text = "";
                            }
                        }
                        catch (Exception ex)
                        { }
                    };
                    IsInit = true;
                }
            }
            catch (Exception ex)
            { }
        }

        private void UpLoadPhotoBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string fileName = "";
                string filePath = Tool.SelectedPhotoImage(out fileName);
                if (string.IsNullOrEmpty(filePath)  || string.IsNullOrEmpty(fileName))
                {
                    return;
                }
                // Shortens the name shown in error tips. A name of 20 or more characters keeps its
                // first 20 and gets "..." appended, so a 25-character name shows as 20 characters
                // plus the ellipsis.
                string fileNameCut = fileName;
                if (fileNameCut.Length >= 20)
                {
                    fileNameCut = fileName.Substring(0, 20);
                    fileNameCut += "...";
                }
                //文件是否存在
                if (!System.IO.File.Exists(filePath))
                {
                    string missText = string.Format("选择的图片({0})不存在，请重新选择！", fileNameCut);
                    ShowTipWnd(missText);
                    return;
                }
                //文件大小判断
                long size = Tool.GetFileSize(filePath);
                // A non-positive size from Tool.GetFileSize is reported as a failure to open the
                // image.
                if (size <= 0)
                {
                    string errText = string.Format("打开图片({0})异常，请重新选择！", fileNameCut);
                    ShowTipWnd(errText);
                    return;
                }
                // The limit is 1024 * 1024 = 1,048,576 bytes, so a file of exactly that size
                // passes.
                if (size > 1024 * 1024)
                {
                    string tooBigText = string.Format("图片文件({0})超出1M，请重新选择！", fileNameCut);
                    ShowTipWnd(tooBigText);
                    return;
                }

                //当前账号ID
                long lUid = FXService.Instance.UserId(false).lUid;
                //裁剪图片
                AssociationViewModel.VM.LayerVisibility = Visibility.Visible;
                // The overlay layer is made visible before ShowDialog and hidden after it.
                // ShowDialog blocks until the crop window closes, so the overlay covers the view
                // for exactly the dialog's lifetime.
                var cutPhotoWnd = new PhotoEditWnd();
                // Setting Owner ties the modal crop dialog to the window that hosts this control.
                cutPhotoWnd.Owner = Window.GetWindow(this);
                cutPhotoWnd.InitWnd(lUid, fileName, filePath);
                cutPhotoWnd.ShowDialog();
                AssociationViewModel.VM.LayerVisibility = Visibility.Collapsed;
                //更新裁剪后的图片URL
                guildLogoUrl = cutPhotoWnd.photoUrl;
                if (!string.IsNullOrEmpty(guildLogoUrl) && cutPhotoWnd.cutPhoto != null)
                {
                    photoImage.Source = cutPhotoWnd.cutPhoto;
                }
                LogHelper.LogInfo(string.Format("logo url = {0}", guildLogoUrl));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        private void CreateGuildBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Checks run in this order, and only the first failing one reports: missing logo,
                // empty name, disallowed characters, then length. The disallowed-character case
                // sets no tip here because NameTB_TextChanged has already shown it for the same
                // text. Both fields are trimmed first, so a name made only of spaces counts as
                // empty.
                string name = nameTB.Text.Trim();
                string desc = descTB.Text.Trim();
                if (string.IsNullOrEmpty(guildLogoUrl))
                {
                    ShowTipWnd("请先上传头像！");
                }
                else if (string.IsNullOrEmpty(name))
                {
                    nameTip.Text = "公会名称不能为空！";
                }
                else if (!this.GuildNameIsValid(name))
                {
                }
                else if (this.GetGuildNameCount(name) <= 0 || this.GetGuildNameCount(name) > 12)
                {
                    // Most characters weigh 2 and letters weigh 1, so the limit of 12 allows six
                    // ideographs or twelve Latin letters. Seven ideographs weigh 14 and are
                    // rejected.
                    nameTip.Text = "公会名称最多支持6个汉字哦！";
                }
                else
                {
                    AssociationViewModel.VM.ReqCreateGuild(name,desc,this.guildLogoUrl);
                }
            }
            catch (Exception ex)
            {}
        }

        private void NameTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox textBox = sender as TextBox;
                if (textBox == null)
                {
                    return;
                }
                //内容为空
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    // Runs on every edit against the untrimmed text and checks only emptiness and
                    // characters; length is checked only on submit.
                    nameTip.Text = "公会名称不能为空！";
                }
                else if (!this.GuildNameIsValid(textBox.Text))
                {
                    nameTip.Text = "公会名称包含敏感字符，请重新输入！";
                }
                else
                {
                    nameTip.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }

        /// <summary>
        /// Returns true only when every character is one of - 、 【 】, an ideograph from U+4E00 to
        /// U+9FBB, a letter or a digit. Spaces and other punctuation fail, and null or empty input
        /// returns false. For example, "猫-Cat1" passes and "a b" fails on the space.
        /// </summary>
        private bool GuildNameIsValid(string name)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return false;
                }
                foreach (char item in name)
                {
                    if (item == '-' || item == '、' || item == '【' || item == '】')
                    {
                        continue;
                    }
                    else if (item >= 0x4e00 && item <= 0x9fbb)
                    {
                        continue;
                    }
                    else if (char.IsLetter(item))
                    {
                        continue;
                    }
                    else if (char.IsDigit(item))
                    {
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            { }
            return false;
        }

        /// <summary>
        /// Weighs each character for the length limit. Letters count 1, and every other character
        /// counts 2, including the allowed symbols, ideographs, digits and anything else.
        /// Ideographs in the listed range are tested before char.IsLetter, so they count 2 even
        /// though they are letters; "ab中" gives 1 + 1 + 2 = 4.
        /// </summary>
        private int GetGuildNameCount(string name)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return 0;
                }
                int index = 0;
                foreach (char item in name)
                {
                    if (item == '-' || item == '、' || item == '【' || item == '】')
                    {
                        index += 2;
                        continue;
                    }
                    else if (item >= 0x4e00 && item <= 0x9fbb)
                    {
                        index += 2;
                        continue;
                    }
                    else if (char.IsLetter(item))
                    {
                        index += 1;
                        continue;
                    }
                    else if (char.IsDigit(item))
                    {
                        index += 2;
                        continue;
                    }
                    else
                    {
                        index += 2;//其他
                    }
                }
                return index;
            }
            catch (Exception ex)
            { }
            return 0;
        }
        /// <summary>
        /// Shows a message box over the main window with its cancel button hidden. The value
        /// returned by ShowAsync is not awaited.
        /// </summary>
        private void ShowTipWnd(string tipText)
        {
            try
            {
                var msgOption = new MsgBoxOption
                {
                    MsgText = tipText,
                    CancelVisible = false,
                    ParentWnd = AssociationViewModel.VM.MainWin
                };
                MsgBoxService.ShowAsync(msgOption);
            }
            catch (Exception ex)
            {}
        }

        private void LicenseTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // UseShellExecute lets the address open in the default browser. Without it,
                // Process.Start on .NET Core would try to run the address as an executable.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://hd.example/guild/agreement/index.html#diySetTab=2") { UseShellExecute = true });
            }
            catch (Exception ex)
            { }
        }
    }
}
