/*
 * Shows a sign-invite confirmation. The caller passes the invite details through InitWnd, which
 * only stores them in fields. Window_Loaded then writes the id, the term in months and the royalty
 * percentage into the labels. The send button hands the stored values to the shared view model's
 * ReqOwSignInvite, and a left-button press drags the window. InitWnd must run before the window
 * loads, or the labels show the defaults of 12 months and 10 percent and an empty id.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout
{
    public partial class SignSureWnd : Window
    {
        private long GuildID;
        private long PYYid;
        private string PZenterixId = "";
        private int SignTime = 12;
        private int OWRoyalty = 10;
        private string SignMsg = "";

        public SignSureWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        public void InitWnd(long guildId, long yyid, string zenterixId, int time, int royalty, string msg)
        {
            try
            {
                GuildID = guildId;
                PYYid = yyid;
                PZenterixId = zenterixId;
                SignTime = time;
                OWRoyalty = royalty;
                SignMsg = msg;
            }
            catch (Exception)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The request goes out with the yyid and not the displayed zenterixId; the window closes
        /// right after, whatever the outcome.
        /// </summary>
        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The argument order differs from InitWnd: royalty comes before time here.
                AssociationViewModel.VM.ReqOwSignInvite(PYYid, GuildID, OWRoyalty, SignTime, SignMsg);
                Close();
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The labels are filled once, at load. Calling InitWnd after the window has loaded
                // changes the fields and the later send request, but not what these labels show.
                IdLable.Content = string.Format("受邀人YY号/虎牙号     {0}", PZenterixId);
                TimeLable.Content = string.Format("签约年限                     {0}个月", SignTime);
                RoyaltyLable.Content = string.Format("OW提成                      {0}%", OWRoyalty);
            }
            catch (Exception)
            {
            }
        }
    }
}
