/*
 * Extends the base messaging host with a shared memory-mapped channel for painted bitmaps. The
 * channel is opened only after base initialization succeeds, and it is stopped after base
 * teardown. OnPaintBitUpdated copies each frame into the channel until the pipe-closed flag is
 * set. Mouse, wheel and key messages from the messenger are re-raised as events on the dispatcher
 * thread. Cursor changes go back out as posted messages.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;

using BelvaTra.WebView.Core;

using Zenterix.IPC.WebView;
using Zenterix.IPC.WebView.Args;
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using Zenterix.IPC.WebView.MemoryMappedFiles;
using Zenterix.IPC.WebView.Rpc;

using Logging = BelvaTra.Log.Logging;

namespace Zenterix.WebView.UI
{
    public class WebViewOsrHost : WebViewBaseHost
    {
        /// <summary>
        /// Set once the pipe has closed, and never cleared in this class; after that,
        /// OnPaintBitUpdated stops sending frames.
        /// </summary>
        private bool _pipeClose;

        /// <summary>
        /// Created in Init after base.Init succeeds; it stays null if Init fails before InitMMF.
        /// </summary>
        private MemoryMappedFileClient _mmfClient;

        /// <summary>
        /// Each of these five events is raised only by the matching OnHandle method below, inside
        /// Dispatcher.Invoke.
        /// </summary>
        public event EventHandler<FireMouseWheelEventToMbArgs> OnFireMouseWheelEventToMb;
        public event EventHandler<FireMouseEventToMbArgs> OnFireMouseEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyUpEventToMb;
        public event EventHandler<FireKeyEventToMbArgs> OnFireKeyDownEventToMb;
        public event EventHandler<FireKeyPressEventToMbArgs> OnFireKeyPressEventToMb;

        public WebViewOsrHost()
        {
        }

        public override bool Init(string communicatorId)
        {
            try
            {
                var result = false;
                if (base.Init(communicatorId))
                {
                    // If InitMMF throws, the catch returns false even though base.Init has already
                    // succeeded.
                    InitMMF();
                    result = true;
                }
                return result;
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Init exception : {e.Message}");
                Trace.WriteLine($"[Dev] WebViewOsrHost Init：{e.Message}");
                return false;
            }
        }

        public override void Uninit()
        {
            try
            {
                // Base teardown runs first; if it throws, the catch is reached and UnintMMF is
                // skipped.
                base.Uninit();
                UnintMMF();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"Uninit exception : {e.Message}");
                Trace.WriteLine($"[Dev] WebViewOsrHost Uninit：{e.Message}");
            }
        }

        protected override void InitMessenger()
        {
            base.InitMessenger();

            // Adds five registrations after the base ones, each mapping a message type to a method
            // that re-raises it as an event; key up and key down share FireKeyEventToMbArgs.
            _messenger.Handler
                .OnHandle<FireMouseWheelEventToMbArgs>(MessageType.FireMouseWheelEventToMb, OnHandleFireMouseWheelEventToMb)
                .OnHandle<FireMouseEventToMbArgs>(MessageType.FireMouseEventToMb, OnHandleFireMouseEventToMb)
                .OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyUpEventToMb, OnHandleFireKeyUpEventToMb)
                .OnHandle<FireKeyEventToMbArgs>(MessageType.FireKeyDownEventToMb, OnHandleFireKeyDownEventToMb)
                .OnHandle<FireKeyPressEventToMbArgs>(MessageType.FireKeyPressEventToMb, OnHandleFireKeyPressEventToMb);
        }


        private void InitMMF()
        {
            // The mapping name joins the communicator id with a fixed suffix, so each communicator
            // id gets its own mapping.
            _mmfClient = new MemoryMappedFileClient(_communicatorId + "_WVOffScreenData", 26000000);
            _mmfClient.Start();
        }

        private void UnintMMF()
        {
            try
            {
                // The null check makes this a no-op when Init never created the client, and Stop
                // failures are logged under this method's own tag.
                _mmfClient?.Stop();
            }
            catch (Exception e)
            {
                Logging.Impl.Exception($"UnintMMF exception : {e.Message}");
                Trace.WriteLine($"[Dev] WebViewOsrHost UnintMMF：{e.Message}");
            }
        }

        private void OnHandleFireMouseWheelEventToMb(FireMouseWheelEventToMbArgs args)
        {
            // Invoke runs the raise on the dispatcher's thread and waits for it; if Dispatcher is
            // null, the message is dropped without raising the event.
            Dispatcher?.Invoke(
                () =>
                {
                    OnFireMouseWheelEventToMb?.Invoke(this, args);
                }
            );
        }

        private void OnHandleFireMouseEventToMb(FireMouseEventToMbArgs args)
        {
            Dispatcher?.Invoke(
                () =>
                {
                    OnFireMouseEventToMb?.Invoke(this, args);
                }
            );
        }

        private void OnHandleFireKeyUpEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(
                () =>
                {
                    OnFireKeyUpEventToMb?.Invoke(this, args);
                }
            );
        }

        private void OnHandleFireKeyDownEventToMb(FireKeyEventToMbArgs args)
        {
            Dispatcher?.Invoke(
                () =>
                {
                    OnFireKeyDownEventToMb?.Invoke(this, args);
                }
            );
        }

        private void OnHandleFireKeyPressEventToMb(FireKeyPressEventToMbArgs args)
        {
            Dispatcher?.Invoke(
                () =>
                {
                    OnFireKeyPressEventToMb?.Invoke(this, args);
                }
            );
        }

        public void OnChangeCursor(wkeCursorInfo newCursor)
        {
            // The cursor value is cast to int and wrapped in a single-value Jce object before it
            // is posted as CursorChanged.
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.CursorChanged, SimpleJceObject<int>.New((int)newCursor)));
        }

        protected override void DoHandlePipeClosed()
        {
            base.DoHandlePipeClosed();

            // Base handling runs first, and then the flag is set so that later paint callbacks
            // return before they touch the mapping.
            _pipeClose = true;
        }

        /// <summary>
        /// Exceptions, including one from Send when _mmfClient was never created, are logged here
        /// and not passed on to the caller.
        /// </summary>
        public void OnPaintBitUpdated(PaintBitUpdatedArgs args)
        {
            try
            {
                if (_pipeClose)
                {
                    return;
                }

                // A null buffer has no pixel data to send, so the frame is logged and skipped.
                if (args.Buf == null)
                {
                    Logging.Impl.Error("args.Buf == null");
                    return;
                }

                // Builds the IPC args type: Buf becomes Buffer, while the size and dirty-rectangle
                // fields copy across under the same names.
                var argsTemp = new Zenterix.IPC.WebView.Args.PaintBitUpdatedArgs()
                {
                    Buffer = args.Buf,
                    Width = args.Width,
                    Height = args.Height,
                    DirtyX = args.DirtyX,
                    DirtyY = args.DirtyY,
                    DirtyW = args.DirtyW,
                    DirtyH = args.DirtyH
                };
                _mmfClient.Send(argsTemp);
            }
            catch (Exception e)
            {
                Trace.WriteLine($"[Dev] Rpc OnPaintBitUpdated exception : {e.Message}");
                Logging.Impl.Exception("OnPaintBitUpdated Failed! exception=>" + e.Message);
            }
        }
    }
}
