extern alias room;
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using DaldeVio.Web2;
using Wup;
using EnterGameCenterPage = room::ShareGameCenterMsg.EnterGameCenterPage;

namespace DaldeVio.ViewModel
{
    /// <summary>
    /// The game center's pages (093), shown in the page area in place of the web page, and the
    /// web actions that MainBusImpl posts as ZalneLin, handed back to the web page.
    /// </summary>
    public partial class MainVM
    {
        private readonly MsgBusImpl m_gameBus = new MsgBusImpl();
        private bool m_bGameCenterPageCreated;

        private void InitGameCenterBus()
        {
            m_gameBus.Registers.Add(typeof(EnterGameCenterPage).ToString());
            m_gameBus.Registers.Add(typeof(VelreNex.Applet.ZalneLin).ToString());
            m_gameBus.InvokeBusRecv = OnGameBusRecv;
            MsgService.Register(m_gameBus);
        }

        private void OnGameBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(EnterGameCenterPage).ToString())
                {
                    var page = WupHelper.ByteToResp<EnterGameCenterPage>(data);
                    Helper.InvokeOnUIAsync(() => ShowGameCenterPage(page));
                }
                else if (uri == typeof(VelreNex.Applet.ZalneLin).ToString())
                {
                    var link = WupHelper.ByteToResp<VelreNex.Applet.ZalneLin>(data);
                    Web2Helper.Instance.NotifyMsgToWeb2("@zenterixAction", link.LinkUrl);
                    ShowMainWindow();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ShowGameCenterPage(EnterGameCenterPage page)
        {
            try
            {
                if (!m_bGameCenterPageCreated)
                {
                    var cfg = new Dictionary<string, object> { { "LoadGameCenterPageView", null } };
                    m_bGameCenterPageCreated = Helpers.GameManager.Instance.CreateGameCenterElement(HyClientMainWindow?.gameCenterGrid, cfg) != null;
                }
                Helpers.GameManager.Instance.SetGameCenterBusData(new Dictionary<string, object> { { typeof(EnterGameCenterPage).ToString(), page } });
                Web2Helper.Instance.NoticeWeb2HomePlay(false);
                bWeb2Visible = false;
                SetMode(PageModeTag.Mode_Game);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
