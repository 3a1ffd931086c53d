/*
 * Code-behind for the guild information page. It lets the user edit the guild name and description
 * in place, replace the guild logo, and switch between the normal and platinum guild panels on
 * hover. The name and the description each toggle between a display panel and an edit panel.
 * Saving checks the text locally and shows a message box if it fails; otherwise it closes the edit
 * panel and sends the change through the shared AssociationViewModel.VM. On the first load that
 * finds an AssociationViewModel as DataContext, the control subscribes to RefreshEvent, so
 * returning to the ASSO_INFO state closes any open edit panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.MsgBox;
using Zenterix.Association.ViewModel;
using Zenterix.Association.Func;
using Zenterix.Association.Ui;

namespace Zenterix.Association.Layout
{
    public partial class AssoInfoLayout : UserControl
    {
        #region 数据成员
        /// <summary>
        /// Set once the RefreshEvent handler is attached. Loaded can fire again each time the
        /// control re-enters the visual tree, and without this flag every such load would add
        /// another handler.
        /// </summary>
        private bool IsInit = false;
        #endregion 数据成员

        #region 构造函数
        public AssoInfoLayout()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }
        #endregion 构造函数

        #region 私有方法  
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitAction();
        }
        private void InitAction()
        {
            try
            {
                if (this.IsInit)
                    return;

                // If DataContext is not yet an AssociationViewModel, nothing is subscribed and
                // IsInit stays false, so the next Loaded event tries again.
                AssociationViewModel viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null)
                {
                    viewModel.RefreshEvent += (nav) =>
                    {
                        try
                        {
                            if (nav == AssociationViewModel.AssoLayoutState.ASSO_INFO)
                            {
                                // Discards any open name or description edit by returning both
                                // sections to display mode. The edit boxes are refilled from the
                                // displayed text when editing starts again, so leftover input is
                                // not carried over.
                                this.ResetUIState();
                            }
                        }
                        catch (Exception)
                        { }
                    };
                    this.IsInit = true;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Hovering picks which panel is shown: the normal item is highlighted and its panel made
        /// visible, while the platinum ones are switched off. Nothing is reset on mouse leave, so
        /// the last hovered item stays selected.
        /// </summary>
        private void NormalGuild_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.normalPointItem.OrangeState = true;
                this.PlatinumPointItem.OrangeState = false;

                this.normaPanel.Visibility = Visibility.Visible;
                this.platinumPanel.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Mirror of NormalGuild_MouseEnter: it highlights the platinum item and shows only its
        /// panel.
        /// </summary>
        private void PlatinumGuild_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.normalPointItem.OrangeState = false;
                this.PlatinumPointItem.OrangeState = true;

                this.normaPanel.Visibility = Visibility.Collapsed;
                this.platinumPanel.Visibility = Visibility.Visible;
            }
            catch (Exception)
            { }
        }
        private void GuildNameEdiBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Seeds the edit box with the current name so the user edits it rather than
                // retyping it.
                this.NewNameTB.Text = this.NameTB.Text;

                this.NamePanel.Visibility = Visibility.Collapsed;
                this.NameEditPanel.Visibility = Visibility.Visible;
            }
            catch (Exception)
            { }
        }
        private void GuildNameCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancel only swaps the panels back. NameTB is untouched, so nothing typed in the
                // edit box is applied.
                this.NamePanel.Visibility = Visibility.Visible;
                this.NameEditPanel.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            { }
        }
        private void GuildNameSaveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The checks run in order: empty, then allowed characters, then weighted length.
                // The first failure shows a tip and returns with the edit panel still open, so the
                // input can be corrected.
                string guildName = this.NewNameTB.Text;
                if (string.IsNullOrEmpty(guildName))
                {
                    this.ShowTipWnd("公会名称不能修改为空！");
                    return;
                }

                if (!this.GuildNameIsValid(guildName))
                {
                    this.ShowTipWnd("公会名称最多6个汉字，支持中英文、数字及符号 “、-【 】”");
                    return;
                }
                // With a limit of 12, this allows six Chinese characters or twelve Latin letters.
                // For example, "ab测试" counts 1 + 1 + 2 + 2 = 6 and passes, while seven Chinese
                // characters count 14 and are rejected.
                int count = this.GetGuildNameCount(guildName);
                if (count <= 0 || count > 12)
                {
                    this.ShowTipWnd("公会名称最多支持6个汉字哦！");
                    return;
                }

                // The edit panel closes before the request is sent. This method does not write the
                // new name into NameTB.
                this.NamePanel.Visibility = Visibility.Visible;
                this.NameEditPanel.Visibility = Visibility.Collapsed;

                AssociationViewModel.VM.ReqEditGuildName(guildName);
            }
            catch (Exception)
            { }
        }
        //判断公会名称是否合法
        private bool GuildNameIsValid(string name)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return false;
                }

                // Each UTF-16 unit must be one of the four listed punctuation marks, a CJK
                // ideograph in U+4E00 to U+9FBB, a letter or a digit. Any other character, such as
                // a space, fails the whole name. Characters outside the Basic Multilingual Plane
                // arrive as surrogate halves, which are neither letters nor digits, so they are
                // rejected.
                foreach (char item in name)
                {
                    switch (item)
                    {
                        case '-':
                            continue;
                        case '、':
                            continue;
                        case '【':
                            continue;
                        case '】':
                            continue;
                        default:
                            if (item >= '\u4e00' && item <= '\u9fbb')
                                continue;
                            if (char.IsLetter(item))
                                continue;
                            if (char.IsDigit(item))
                                continue;
                            return false;
                    }
                }
                return true;
            }
            catch (Exception)
            { }
            // Reached only after a caught exception, so an unexpected error makes the name count
            // as invalid.
            return false;
        }
        //获取字符长度(汉字 2,  字母 1, 其他 2)
        private int GetGuildNameCount(string name)
        {
            try
            {
                if (string.IsNullOrEmpty(name))
                {
                    return 0;
                }
                // Every character costs 2 except letters outside U+4E00 to U+9FBB, which cost 1.
                // The ideograph range is tested before char.IsLetter because IsLetter is also true
                // for those ideographs and would otherwise price them at 1. Accented and other
                // non-CJK letters therefore also count as 1.
                int count = 0;
                foreach (char item in name)
                {
                    switch (item)
                    {
                        case '-':
                            count += 2;
                            break;
                        case '、':
                            count += 2;
                            break;
                        case '【':
                            count += 2;
                            break;
                        case '】':
                            count += 2;
                            break;
                        default:
                            if (item >= '\u4e00' && item <= '\u9fbb')
                            {
                                count += 2;
                                continue;
                            }
                            if (char.IsLetter(item))
                            {
                                count += 1;
                                continue;
                            }
                            if (char.IsDigit(item))
                                count += 2;
                            else
                                count += 2;
                            break;
                    }
                }
                return count;
            }
            catch (Exception)
            { }
            // An exception yields 0, which the caller's count <= 0 check rejects.
            return 0;
        }
        private void GuildDescEditBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Seeds the edit box with the current description so editing starts from it.
                this.newDescTB.Text = this.descTB.Text;

                this.DescPanel.Visibility = Visibility.Collapsed;
                this.DescEditPanel.Visibility = Visibility.Visible;
            }
            catch (Exception)
            { }
        }
        private void GuildDescCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DescPanel.Visibility = Visibility.Visible;
                this.DescEditPanel.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            { }
        }
        private void GuildDescSaveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string guildDesc = this.newDescTB.Text;
                // The 60 limit counts UTF-16 units, so a Chinese character and a Latin letter each
                // count as one. Unlike the name, an empty description is accepted and sent.
                if (guildDesc.Length > 60)
                {
                    this.ShowTipWnd("公会简介最多输入60个字符！");
                    return;
                }

                this.DescPanel.Visibility = Visibility.Visible;
                this.DescEditPanel.Visibility = Visibility.Collapsed;

                AssociationViewModel.VM.ReqEditGuildDesc(guildDesc);
            }
            catch (Exception)
            { }
        }
        private void EditPhotoBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //选择图片
                string photoPath = "";
                // SelectedPhotoImage returns one string and outputs another through photoPath. If
                // either is empty, the method returns silently without showing a tip.
                string photoName = Tool.SelectedPhotoImage(out photoPath);
                if (string.IsNullOrEmpty(photoName) || string.IsNullOrEmpty(photoPath))
                {
                    return;
                }

                // Shortens the text shown in tip messages. A 25-character path becomes its first
                // 20 characters plus "...", a 19-character path is shown whole, and a path of
                // exactly 20 keeps all its characters but still gets the ellipsis.
                string tipName = photoPath;
                if (tipName.Length >= 20)
                {
                    tipName = photoPath.Substring(0, 20);
                    tipName += "...";
                }

                if (!System.IO.File.Exists(photoName))
                {
                    string tipText1 = string.Format("选择的图片({0})不存在，请重新选择！", tipName);
                    this.ShowTipWnd(tipText1);
                    return;
                }

                // Rejects a size of 0 or below as a failed open, and anything over 1048576 bytes
                // (1 MiB). A file of exactly 1048576 bytes is accepted.
                long photoSize = Tool.GetFileSize(photoName);
                if (photoSize <= 0)
                {
                    string tipText2 = string.Format("打开图片({0})异常，请重新选择！", tipName);
                    this.ShowTipWnd(tipText2);
                    return;
                }

                if (photoSize > 1048576)
                {
                    string tipText3 = string.Format("图片文件({0})超出1M，请重新选择！", tipName);
                    this.ShowTipWnd(tipText3);
                    return;
                }

                long uid = BelvaTra.FXService.Instance.UserId().lUid;
                //显示裁剪照片
                AssociationViewModel.VM.LayerVisibility = Visibility.Visible;
                // The layer made visible just above stays up for the life of the modal crop
                // window. ShowDialog blocks until that window closes, and the line after it hides
                // the layer again. Owner ties the dialog to the window that contains this control.
                PhotoEditWnd assoEditPhoto = new PhotoEditWnd();
                assoEditPhoto.Owner = Window.GetWindow(this);
                assoEditPhoto.InitWnd(uid, photoPath, photoName);
                assoEditPhoto.ShowDialog();
                AssociationViewModel.VM.LayerVisibility = Visibility.Collapsed;

                // An empty photoUrl means the dialog produced no upload, so nothing is requested.
                // Otherwise the logo change is sent, and the cropped image becomes the current
                // avatar locally.
                string curPhotoUrl = assoEditPhoto.photoUrl;
                if (!string.IsNullOrEmpty(curPhotoUrl))
                {
                    //更改公会头像
                    AssociationViewModel.VM.ReqEditGuildLogo(curPhotoUrl);

                    //更改当前公会头像
                    AssociationViewModel.VM.CurGuildAvatar = assoEditPhoto.cutPhoto;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers in this control, failures in the photo flow are logged
                // rather than silently swallowed.
                LogHelper.LogError(ex.Message);
            }
        }
        private void ResetUIState()
        {
            try
            {
                this.DescPanel.Visibility = Visibility.Visible;
                this.DescEditPanel.Visibility = Visibility.Collapsed;
                this.NamePanel.Visibility = Visibility.Visible;
                this.NameEditPanel.Visibility = Visibility.Collapsed;
            }
            catch (Exception)
            { }
        }
        private void ShowTipWnd(string tipText)
        {
            try
            {
                // The box has no cancel button and is parented to the view model's main window.
                // ShowAsync is not awaited, so the caller continues and returns without waiting
                // for the user to dismiss it.
                MsgBoxOption boxOption = new MsgBoxOption()
                {
                    MsgText = tipText,
                    CancelVisible = false,
                    ParentWnd = AssociationViewModel.VM.MainWin,
                };
                MsgBoxService.ShowAsync(boxOption);
            }
            catch (Exception)
            { }
        } 
        #endregion 私有方法
    }
}
