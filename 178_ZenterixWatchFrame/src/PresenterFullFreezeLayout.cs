/*
 * User control whose only logic is the go-live label's mouse-down handler: it posts a GoView page
 * message and then a GoLives message with game id 0 and a fixed title, in that order.
 */
namespace Zenterix.WatchFrame
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ZENTERIX;

    /// <summary>
    /// 主播全掉线UI
    /// </summary>
    public partial class PresenterFullFreeze : UserControl
    {
        public PresenterFullFreeze()
		{
			InitializeComponent();
		}

        private void Label_GoLive_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdPage.GoView());
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdPage.ViewType.GoLives { iGameId = 0, GameName = "全部直播" });
        }
    }
}
