/*
 * Connects message-bus commands to navigation callbacks that the page fills in. The constructor
 * registers one handler per command type with CommImpl.Impl. Each handler invokes its callback
 * only if it is set and swallows any exception, so a command that arrives before the callbacks are
 * assigned does nothing. The GoWatch handler first asks whether the player is in mini mode and
 * skips navigation if so.
 */
using GalaSoft.MvvmLight;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdWin;
using System;
using System.Windows;

namespace Zenterix.RootFrame.ViewModel
{
    public class RootFrameViewModel : ViewModelBase
    {
        public RootFrameViewModel()
        {
            _initAction();

        }

        public Action GoWatchFrameAction { get; set; }

        public Action GoViewFrameAction { get; set; }

        public Action GoAnchorFrameAction { get; set; }

        public Action GoAssociationFrameAction { get; set; }

        private void _initAction()
        {
            try
            {
                // The obj payload is ignored; only the command type selects the action.
                CommImpl.Impl.Register(typeof(GoView), (obj) =>
                {
                    try
                    {
                        GoViewFrameAction?.Invoke();
                    }
                    catch (Exception)
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(GoWatch), (obj) =>
                {
                    try
                    {
                        //当播放器处于Mini状态时不允许切换观看界面
                        bool bHandle = false;

                        // The check works only if the bus calls req.act before Request returns; if
                        // nobody answers, bHandle stays false and navigation goes ahead.
                        WinMiniModeReq req = new WinMiniModeReq();
                        {
                            req.act = (args) =>
                            {
                                // A false reply never clears the flag, so one mini-mode answer is
                                // enough to block the switch.
                                if (args.IsMiniMode)
                                {
                                    bHandle = true;
                                }
                            };
                        }
                        CommImpl.Impl.Request(req);

                        if (!bHandle)
                        {
                            GoWatchFrameAction?.Invoke();
                        }
                    }
                    catch (Exception)
                    {
                    }
                });


                CommImpl.Impl.Register(typeof(GoAnchor), (obj) =>
                {
                    try
                    {
                        GoAnchorFrameAction?.Invoke();
                    }
                    catch (Exception)
                    {
                    }
                });

                CommImpl.Impl.Register(typeof(GoAssociation), (obj) =>
                {
                    try
                    {
                        GoAssociationFrameAction?.Invoke();
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
