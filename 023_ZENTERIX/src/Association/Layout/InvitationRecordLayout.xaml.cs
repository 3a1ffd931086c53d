/*
 * Lists invitation records and lets each row open a detail, resend or sign dialog, reading the
 * row's ZENTERIX.InvitationInfo from the clicked button's Tag. Paging is driven by scrolling:
 * reaching the bottom asks AssociationViewModel to add items. A handler subscribed on first load
 * to the view model's AssoInvitateListEvent repositions the list when its count changes. The view
 * model comes from DataContext, so nothing is wired up until DataContext is an
 * AssociationViewModel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.Association.Func;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// InvitationRecordLayout.xaml 的交互逻辑
    /// </summary>
    public partial class InvitationRecordLayout : UserControl
    {
        public InvitationRecordLayout()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }
        /// <summary>
        /// Set only after a subscription succeeds, so repeated Loaded events add no duplicate
        /// handlers, while a load with no view model yet tries again next time.
        /// </summary>
        private bool IsInit = false;

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            InitAction();
        }

        private void InitAction()
        { 
            try
            {
                if (IsInit)
                    return;
                var viewModel = this.DataContext as AssociationViewModel;
                if (viewModel != null) {
                    viewModel.AssoInvitateListEvent += (oldCnt, newCnt) =>
                    {
                        try
                        {
                            var itemsScrollViewer = VisualHelper.GetVisualChild<ScrollViewer>(InvitationItemsCtrl);
                            if (itemsScrollViewer != null)
                            {
                                // An old count of 0 means a fresh list, so it starts at the top.
                                // Otherwise a non-empty list is placed at half its scrollable
                                // height, e.g. 800 gives offset 400, which moves it off the bottom
                                // edge. A list that became empty is left alone.
                                if (oldCnt == 0)
                                {
                                    itemsScrollViewer.ScrollToVerticalOffset(0);
                                }
                                else if (newCnt > 0)
                                {
                                    itemsScrollViewer.ScrollToVerticalOffset(itemsScrollViewer.ScrollableHeight / 2);
                                }
                            }
                        }
                        catch (Exception EX)
                        {

                        }
                    };
                    IsInit = true;
                }
            }
            catch(Exception EX)
            {

            }
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var dataContext = this.DataContext as AssociationViewModel;
                if (dataContext == null)
                    return;
                var scroll = sender as ScrollViewer;
                // A zero offset or zero scrollable height is skipped, so a list that does not
                // overflow, or sits at the top, never requests more items.
                if (scroll != null && scroll.VerticalOffset != 0 && scroll.ScrollableHeight != 0)
                {
                    // 当滚动到底部时，加载更多邀请记录
                    if (scroll.VerticalOffset == scroll.ScrollableHeight)
                    {
                        // Requires exact equality, e.g. ScrollableHeight 600 and VerticalOffset
                        // 600; an offset just short of the bottom does not trigger a load.
                        dataContext.IncreaseInvitationListItem();
                    }
                }
            }
            catch (Exception expCP)
            {
            }
        }

        private void ViewDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if (btn == null)
                    return;

                // A button whose Tag is not an InvitationInfo does nothing.
                var model = btn.Tag as ZENTERIX.InvitationInfo;
                if (model == null)
                    return;

                LookInvitationLetterWnd invitation = new LookInvitationLetterWnd();
                invitation.Owner = Window.GetWindow(this);
                invitation.Init(model.sMsgText);
                invitation.ShowDialog();
            }
            catch(Exception EX)
            {

            }
        }

        private void ReSendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if (btn == null)
                    return;

                var model = btn.Tag as ZENTERIX.InvitationInfo;
                if (model == null)
                    return;

                // Prefilled from the text cached by the last successful send in
                // InvitationLetterWnd, and sent in record mode.
                string strDesc = AssociationViewModel.VM.InvitationGuildDescCache;
                string strContact = AssociationViewModel.VM.InvitationContactCache;

                InvitationLetterWnd invitation = new InvitationLetterWnd();
                invitation.Owner = Window.GetWindow(this);
                invitation.InitContent(model.lUid, model.sNickName, model.lYYId, strDesc, strContact, Model.InvitetionMode.INVITETIONMODE_RECORDMODE);
                invitation.ShowDialog();
            }
            catch(Exception EX)
            {

            }
        }

        private void SignInvitationBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if (btn == null)
                    return;
                var model = btn.Tag as ZENTERIX.InvitationInfo;
                if (model == null)
                    return;

                SignInvitationWnd PopupWindow = new SignInvitationWnd();
                PopupWindow.Owner = Window.GetWindow(this);
                // The owner window is passed both as Owner and as an argument to InitWnd.
                PopupWindow.InitWnd(model.lGuildId, model.lYYId, model.sZenterixId, PopupWindow.Owner);
                PopupWindow.ShowDialog();
            }
            catch(Exception EX)
            {

            }
        }
    }
}
