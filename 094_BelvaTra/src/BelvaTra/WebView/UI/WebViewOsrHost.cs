/*
 * Connects a web view host to an off-screen rendering peer. Init runs the base setup and then
 * opens a shared-memory client keyed by the communicator id. Incoming mouse, wheel and key
 * messages are turned into events raised on the dispatcher. In the other direction, cursor changes
 * are posted as messenger messages, and painted frames are written through the shared-memory
 * client. Uninit undoes both setups in reverse order.
 */
using BelvaTra.WebView.Core;
using EvneVik.WebView.MemoryMappedFiles;
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using EvneVik.WebView.Rpc;
using System;
using System.Windows;
using System.Diagnostics;

namespace BelvaTra.WebView.UI
{
    public class WebViewOsrHost : WebViewBaseHost
    {
        /// <summary>
        /// Created by InitMMF during Init. It stays null if base.Init fails, and OnPaintBitUpdated
        /// relies on it being set.
        /// </summary>
        private MemoryMappedFileClient _mmfClient;

        public event EventHandler<FireMouseWheelEventToMbArgs> OnFireMouseWheelEventToMb;
        public event EventHandler<FireMouseEventToMbArgs> OnFireMouseEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyUpEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyDownEventToMb;
        public event EventHandler<FireKeyPressEventToMbArgs> OnFireKeyPressEventToMb;

        public WebViewOsrHost()
        {
        }

        #region override base class methed

        /// <summary>
        /// Init before InitMessager
        /// </summary>
        public override bool Init(string communicatorId)
        {
            // Returns true only when base.Init succeeds and the shared-memory client starts. A
            // false from the base skips InitMMF. Any exception, from the base or from creating the
            // client, is logged and turned into false.
            try
            {
                bool rlt = false;

                if (base.Init(communicatorId))
                {
                    InitMMF();
                    rlt = true;
                }

                return rlt;
            }
            catch (Exception ex)
            {
                Logging.Exception($"Init exception : { ex.Message }");
                Trace.WriteLine($"[Tql] WebViewOsrHost Init：{ ex.Message }");

                return false;
            }
        }

        /// <summary>
        /// Uninit after  dispose messager
        /// </summary>
        public override void Uninit()
        {
            // The base is torn down first. Both calls share one try block, so an exception from
            // base.Uninit is logged and UnintMMF is not reached.
            try
            {
                base.Uninit();
                UnintMMF();
            }
            catch (Exception ex)
            {
                Logging.Exception($"Uninit exception : { ex.Message }");
                Trace.WriteLine($"[Tql] WebViewOsrHost Uninit：{ ex.Message }");
            }
        }

        /// <summary>
        /// Binds each of the five input message types to its handler, then lets the base register
        /// its own handlers.
        /// </summary>
        protected override void InitMessenger()
        {
            _messenger.Handler.OnHandle<FireMouseWheelEventToMbArgs>(MessageType.FireMouseWheelEventToMb, OnHandleFireMouseWheelEventToMb);
            _messenger.Handler.OnHandle<FireMouseEventToMbArgs>(MessageType.FireMouseEventToMb, OnHandleFireMouseEventToMb);
            _messenger.Handler.OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyUpEventToMb, OnHandleFireKeyUpEventToMb);
            _messenger.Handler.OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyDownEventToMb, OnHandleFireKeyDownEventToMb);
            _messenger.Handler.OnHandle<FireKeyPressEventToMbArgs>(MessageType.FireKeyPressEventToMb, OnHandleFireKeyPressEventToMb);

            base.InitMessenger();
        }

        #endregion

        #region methed

        private void InitMMF()
        {
            // The mapping name is built from _communicatorId, so id "abc" gives
            // "abc_WVOffScreenData". 5000000L is passed as the size.
            _mmfClient = new MemoryMappedFileClient(_communicatorId + "_WVOffScreenData", 5000000L);
            _mmfClient.Start();
        }

        private void UnintMMF()
        {
            try
            {
                if (_mmfClient != null)
                    _mmfClient.Stop();
            }
            catch (Exception ex)
            {
                Logging.Exception($"UnintMMF exception : { ex.Message }");
                Trace.WriteLine($"[Tql] WebViewOsrHost UnintMMF：{ ex.Message }");
            }
        }

        #endregion

        #region OnHandle

        /// <summary>
        /// Each handler uses Dispatcher?.Invoke, which runs the event synchronously on the
        /// dispatcher's thread and blocks the messenger's thread until subscribers return. If
        /// Dispatcher is null, the event is not raised.
        /// </summary>
        private void OnHandleFireMouseWheelEventToMb(FireMouseWheelEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireMouseWheelEventToMb?.Invoke(this, args));

        }

        private void OnHandleFireMouseEventToMb(FireMouseEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireMouseEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyUpEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyUpEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyDownEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyDownEventToMb?.Invoke(this, args));
        }

        private void OnHandleFireKeyPressEventToMb(FireKeyPressEventToMbArgs args)
        {
            Dispatcher?.Invoke(() => OnFireKeyPressEventToMb?.Invoke(this, args));
        }

        #endregion

        #region T2M

        public void OnChangeCursor(BelvaTra.WebView.Core.wkeCursorInfo newCursor)
        {
            // The cursor enum is sent as its int value wrapped in a SimpleJceObject.
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.CursorChanged, SimpleJceObject<int>.New((int)newCursor)));
        }

        public void OnPaintBitUpdated(PaintBitUpdatedArgs args)
        {
            // Copies the frame fields into the EvneVik PaintBitUpdatedArgs and writes them through
            // the shared-memory client. A null buffer is logged and the frame is dropped. Send
            // failures are logged and swallowed, so they do not reach the caller.
            try
            {
                if (args.Buf == null)
                {
                    Logging.Error("args.Buf == null");
                    return;
                }

                EvneVik.WebView.Args.PaintBitUpdatedArgs wvArgs = new ()
                {
                    Buffer = args.Buf,
                    Width = args.Width,
                    Height = args.Height,
                    DirtyX = args.DirtyX,
                    DirtyY = args.DirtyY,
                    DirtyW = args.DirtyW,
                    DirtyH = args.DirtyH,
                };

                _mmfClient.Send(wvArgs);
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"[Tql] Rpc OnPaintBitUpdated exception : {ex.Message}");
                Logging.Exception($"OnPaintBitUpdated Failed! exception=>{ex.Message}");
            }
        }

        #endregion
    }
}
