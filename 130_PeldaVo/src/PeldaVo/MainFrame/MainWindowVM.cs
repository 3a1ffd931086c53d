/*
 * View model for the main window. It subscribes to enter-room, exit-room and layout-switch notices
 * on the message bus and maps them onto showType and inRoom. It also starts the push and plugin
 * services and, in the background, loads the ObroNiaCfg dynamic config to set the product name
 * label.
 */
using PeldaVo.Base;
using BelvaTra;
using BelvaTra.Config;
using BelvaTra.MsgBus;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Wup;
using Wup.Jce;

namespace PeldaVo.MainFrame
{
    class MainWindowVM : ViewModelBase
    {
        /// <summary>
        /// The numeric values differ from the layout codes: SwitchMainLayout sends 0 for LOBBY and
        /// 1 for ROOM.
        /// </summary>
        public enum ShowType
        {
            LOBBY = 1,
            ROOM = 2
        }

        private ShowType showType_ = ShowType.LOBBY;
        public ShowType showType
        {
            get => showType_;
            set => Set(nameof(showType), ref showType_, value);
        }

        private bool inRoom_ = false;
        public bool inRoom
        {
            get => inRoom_;
            set => Set(nameof(inRoom), ref inRoom_, value);
        }

        /// <summary>
        /// This default stays when the config fetch fails, returns null or cannot be parsed.
        /// </summary>
        private string _sAudioRoomProdName = "一起玩";
        public string sAudioRoomProdName
        {
            get => _sAudioRoomProdName;
            set => Set(nameof(sAudioRoomProdName), ref _sAudioRoomProdName, value);
        }

        private readonly MsgBusImpl msgBusImpl_ = new MsgBusImpl();

        internal MainWindowVM(MainWindow mainWindow)
        {
            try
            {
                // Subscriptions are full type-name strings, and OnBuscRecvMsg compares against the
                // same strings, so the two lists must match.
                List<string> registers = new List<string>()
                {
                    typeof(Base.Protocal.Business.EnterRoomNotice).ToString(),
                    typeof(Base.Protocal.Business.ExitRoomNotice).ToString(),
                    typeof(Base.Protocal.Business.SwitchMainLayout).ToString()
                };

                // AllRegisters returns this list, so it and the callback are assigned before
                // RegiserMsg.
                msgBusImpl_.vRegisters = registers;
                msgBusImpl_.InvokeBusRecv = OnBuscRecvMsg;
                msgBusImpl_.RegiserMsg();

                PushService.Instance.Init();
                PluginServer.Instance.Init();

                LoadAudioRoomCfg();
            }
            catch
            {
            }
        }

        private void LoadAudioRoomCfg()
        {
            try
            {
                // An async lambda given to StartNew yields a Task<Task>; the outer task finishes
                // at the first await and nothing waits on it. The lambda runs on the
                // TaskService.Current scheduler.
                Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        var key = "ObroNiaCfg";
                        List<Tuple<string, string>> items = new List<Tuple<string, string>>(){
                Tuple.Create(key, "1")
               };
                        // Asks for the single key with value "1"; the result is indexed by that
                        // key below.
                        var result = await DynanicService.FetchDynamicConfigAsync(items, 3000);
                        if (result != null)
                        {
                            // System.Text.Json matches names case-sensitively by default, so the
                            // AudioRoomConfigInfo property names must equal the JSON keys. Only
                            // prod_name is used.
                            var userInfo_ = JsonSerializer.Deserialize<AudioRoomConfigInfo>(result[key]);
                            this.sAudioRoomProdName = userInfo_.prod_name;
                        }
                    }
                    catch
                    {
                    }
                }
                , //这个是委托函数
                    CancellationToken.None,
                    TaskCreationOptions.None,
                TaskService.Current);
            }
            catch { }
        }

        /// <summary>
        /// Dispatches on the full runtime type name. Enter sets ROOM and inRoom true, exit sets
        /// LOBBY and inRoom false, and a layout switch changes only showType.
        /// </summary>
        private void OnBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(Base.Protocal.Business.EnterRoomNotice).ToString())
                {
                    var enter = WupHelper.JceToResp<Base.Protocal.Business.EnterRoomNotice>(jce);
                    showType = ShowType.ROOM;
                    inRoom = true;
                }
                else if (jce.GetType().ToString() == typeof(Base.Protocal.Business.ExitRoomNotice).ToString())
                {
                    var exit = WupHelper.JceToResp<Base.Protocal.Business.ExitRoomNotice>(jce);
                    showType = ShowType.LOBBY;
                    inRoom = false;
                }
                else if (jce.GetType().ToString() == typeof(Base.Protocal.Business.SwitchMainLayout).ToString())
                {
                    var switchMainLayout = WupHelper.JceToResp<Base.Protocal.Business.SwitchMainLayout>(jce);
                    // Codes other than 0 and 1 change nothing. Code 1 while out of a room shows
                    // ROOM but leaves inRoom false.
                    switch (switchMainLayout.iLayoutType)
                    {
                        case 0: { showType = ShowType.LOBBY; break; }
                        case 1: { showType = ShowType.ROOM; break; }
                    }
                }
            }
            catch
            {
            }
        }

    }
}
