/*
 * Handles one history record row: hovering shows its delete button and leaving hides it. The game
 * link posts an EnterLives message for the record's game, and the subscribe button posts a
 * SubscribeReq for the anchor id held in its Tag. Each handler except the mouse-leave one catches
 * and logs exceptions.
 */
using BelvaTra;
using BelvaTra.UI.Controls.Buttons;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using Zenterix.Person.LocalProtocal;
using Zenterix.Person.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Person.Ui
{
    /// <summary>
    /// RecordItem.xaml 的交互逻辑
    /// </summary>
    public partial class RecordItemCtrl : UserControl
    {
        public RecordItemCtrl()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
        private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.delBtn.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            this.delBtn.Visibility = Visibility.Collapsed;
        }
        private void ClassJump_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Jumping is ignored while not logged in; the subscribe handler has no such check.
                if (!FXService.Instance.bLogined)
                {
                    return;
                }
                var button = sender as Button;
                if (button == null)
                {
                    return;
                }
                // The button's Tag must hold a NewHistoryItem; anything else ends the handler
                // silently.
                var tag = button.Tag as NewHistoryItem;
                if (tag == null)
                {
                    return;
                }
                EnterLives enter = new EnterLives()
                {
                    iGameId = tag.iGameId,//直播的进场景游戏id
                    sGameName = tag.sGameName,//直播的进场景游戏名
                };
                // Here the bus is called directly; if it is null, the resulting exception is
                // caught and logged below.
                PluginImpl.m_busIml.PostMsg(enter);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Subscribe_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var button = sender as Button;
                if (button == null)
                {
                    return;
                }
                // Tag holds the anchor id as text; a blank value stops here.
                if (string.IsNullOrWhiteSpace(button.Tag.ToString()))
                {
                    return;
                }
                // A Tag that is not a number leaves userId at 0, and the request is still posted
                // with that id.
                long.TryParse(button.Tag.ToString(), out long userId);
                SubscribeReq req = new SubscribeReq()
                {
                    sSource = "person",//订阅来源
                    lUserId = userId,  //主播Uid
                    iSubscribeType = 0
                };
                PluginImpl.m_busIml.PostMsg(req);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
