/*
 * Collects an invitation letter's text and contact details in a draggable window and hands them to
 * the shared AssociationViewModel for sending. InitContent must be called before the window loads,
 * because Window_Loaded copies the passed description and contact into the text boxes. The target
 * ids, nickname and mode are kept for the send request.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// InvitationLetterWnd.xaml 的交互逻辑
    /// </summary>
    public partial class InvitationLetterWnd : Window
    {
        public InvitationLetterWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private long PUid = 0;
        private long PYYid = 0;
        private string PNick = "";
        private string GuildDesc = "";
        private string SenderContact = "";
        /// <summary>
        /// Stays the normal mode if InitContent is never called.
        /// </summary>
        private Model.InvitetionMode SendModel = Model.InvitetionMode.INVITETIONMODE_NOMARL;

        public void InitContent(long uid, string nick, long yyid, string desc, string contact, Model.InvitetionMode model)
        {
            try
            {
                PUid = uid;
                PYYid = yyid;
                PNick = nick;
                GuildDesc = desc;
                SenderContact = contact;
                SendModel = model;
            }
            catch(Exception EX)
            {

            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception EX)
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch(Exception EX)
            {

            }
        }

        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string strDesc = DetailTB.Text.Trim();
                string strContact = ContactTB.Text.Trim();

                // Both tips are set before the early return. When both boxes are empty, both
                // messages show at once, and filling in one box clears its stale tip.
                TipTB.Text = string.IsNullOrEmpty(strDesc) ? "请输入邀请信内容" : "";
                ContactTipTB.Text = string.IsNullOrEmpty(strContact) ? "请输入联系方式" : "";
                if(string.IsNullOrEmpty(strDesc) || string.IsNullOrEmpty(strContact))
                {
                    return;
                }

                // Cached only after validation passes; InvitationRecordLayout's resend button
                // reads these values back to prefill a new letter.
                ViewModel.AssociationViewModel.VM.InvitationGuildDescCache = strDesc;
                ViewModel.AssociationViewModel.VM.InvitationContactCache = strContact;

                // Sends the trimmed text the user typed, not the values passed to InitContent, and
                // then closes the window.
                ViewModel.AssociationViewModel.VM.ReqSendInvitation(PYYid, PUid, PNick, strDesc, strContact, SendModel);
                Close();
            }
            catch(Exception EX)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DetailTB.Text = GuildDesc;
                ContactTB.Text = SenderContact;
            }
            catch(Exception EX)
            {

            }
        }
    }
}
