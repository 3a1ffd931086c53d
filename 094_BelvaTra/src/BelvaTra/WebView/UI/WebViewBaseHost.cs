/*
 * Bridges a local named pipe and a browser view. Messages arriving over the pipe become .NET
 * events raised on the thread that created the host, and browser happenings travel back the other
 * way as messages. Init stores the communicator id, builds a ClientPipe named after it, registers
 * one handler per incoming message type on the shared Messenger and then connects. Every incoming
 * handler goes through Dispatcher.Invoke, so subscribers run on the owning thread while the pipe's
 * thread waits. Outgoing calls either post a one-way message or send an event whose reply callback
 * writes results back into the caller's argument object.
 */
using System;

using System.Windows.Threading;

using EvneVik.WebView.Args;
using EvneVik.WebView.Rpc;
using EvneVik.WebView.Pipe;
using Zenterix.IPC.WebView.Js;
using Zenterix.IPC.WebView.Jce;

using BelvaTra.WebView.Core;
using BelvaTra.WebView.Js;
using EvneVik.WebView.Enums;

namespace BelvaTra.WebView.UI
{
    /// <summary>
    /// Subclasses extend InitMessenger and UninitMessenger; an override that skips the base call
    /// leaves no pipe attached and no handlers registered.
    /// </summary>
    public abstract class WebViewBaseHost : DispatcherObject
    {
        #region Events
        public event EventHandler OnCreate;
        public event EventHandler OnClose;
        public event EventHandler<NavigateToUrlArgs> OnNavigate;
        public event EventHandler<JavascriptRpcCall> OnExecuteJsFunction;
        public event EventHandler<ScriptObjectOperateArgs> OnScriptObject;
        public event EventHandler OnReloadUrl;
        public event EventHandler<FireResizeToMbArgs> OnFireResizeEventToMb;

        #endregion


        #region Fields & Properties
        protected WebViewBaseBrowser _browser;

        protected Messenger _messenger;
        protected ClientPipe _pipe;

        /// <summary>
        /// Empty until Init runs. The pipe name is built from it, so it has to be set before
        /// InitMessenger.
        /// </summary>
        protected string _communicatorId = "";
        #endregion


        #region Constructor & Deconstructor
        /// <summary>
        /// The Messenger exists from construction on, but its Pipe is only assigned when Init
        /// reaches InitMessenger.
        /// </summary>
        public WebViewBaseHost()
        {
            _messenger = new Messenger();
        }
        #endregion


        #region Methods
        /// <summary>
        /// Returns true once the pipe is created, wired and connected. Any exception along the way
        /// is logged and returned as false instead of propagating.
        /// </summary>
        public virtual bool Init(string communicatorId)
        {
            bool result = false;
            try
            {
                // Assigned first because InitMessenger reads it to build the pipe name.
                _communicatorId = communicatorId;
                InitMessenger();
                return true;
            }
            catch(Exception e)
            {
                Logging.Exception($"Init exception : {e.Message}", 3);
                System.Diagnostics.Trace.WriteLine($"[Kor] WebViewBaseHost Init exception：{e.Message}");
            }

            return result;
        }

        /// <summary>
        /// Calling this before a successful Init fails, because _pipe is still null when
        /// UninitMessenger closes it.
        /// </summary>
        public virtual void Uninit()
        {
            UninitMessenger();
        }
        #endregion


        #region Virtual & Abstract
        protected virtual void InitMessenger()
        {
            // "." is the local machine; with communicator id "abc" the pipe is named "abc_pipe".
            _pipe = new ClientPipe(".", $"{_communicatorId}_pipe");
            _pipe.EventPipeConnect += OnHandlePipeConnected;
            _pipe.EventPipeClosed += OnHandlePipeClosed;

            _messenger.Pipe = _pipe;

            // Message handlers are registered before Connect, so a message arriving right after
            // the connect already has a handler.
            _messenger.Handler
                .OnHandle<NavigateToUrlArgs>(MessageType.NavigateToUrl, OnHandleNavigate)
                .OnHandle(MessageType.CloseWindow, OnHandleClose)
                .OnHandle<JavascriptRpcCall>(MessageType.RpcCall, OnHandleExecuteJsFunction)
                .OnHandle<ScriptObjectOperateArgs>(MessageType.ScriptObject, OnHandleScriptObject)
                .OnHandle(MessageType.ReloadUrl, OnHandleReloadUrl)
                .OnHandle<FireResizeToMbArgs>(MessageType.FireResizeEventToMb, OnHandleFireResizeEventToMb)
                ;

            _pipe.Connect();
        }
        protected virtual void UninitMessenger()
        {
            // The pipe is closed before the messenger that uses it is shut down.
            _pipe.Close();
            _messenger.Shutdown();
        }
        #endregion


        #region Methods Handle SideCar Event
        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the pipe's callback thread blocks until OnCreate's
        /// subscribers have returned on the owner thread.
        /// </summary>
        private void OnHandlePipeConnected(object sender, EventArgs e)
        {
            base.Dispatcher?.Invoke(() => OnCreate?.Invoke(this, null));
        }
        /// <summary>
        /// Both a closed pipe and a CloseWindow message raise OnClose, so subscribers can receive
        /// it twice when both happen.
        /// </summary>
        private void OnHandlePipeClosed(object sender, EventArgs e)
        {
            base.Dispatcher?.Invoke(() => OnClose?.Invoke(this, null));
        }

        private void OnHandleNavigate(NavigateToUrlArgs args)
        {
            base.Dispatcher?.Invoke(() => OnNavigate?.Invoke(this, args));
        }
        private void OnHandleClose()
        {
            base.Dispatcher?.Invoke(() => OnClose?.Invoke(this, null));
        }
        private void OnHandleExecuteJsFunction(JavascriptRpcCall javascriptRpcCall)
        {
            base.Dispatcher?.Invoke(() => OnExecuteJsFunction?.Invoke(this, javascriptRpcCall));
        }

        private void OnHandleScriptObject(ScriptObjectOperateArgs scriptObjectOperateArgs)
        {
            base.Dispatcher?.Invoke(() => OnScriptObject?.Invoke(this, scriptObjectOperateArgs));
        }
        private void OnHandleReloadUrl()
        {
            base.Dispatcher?.Invoke(() => OnReloadUrl?.Invoke(this, null));
        }
        private void OnHandleFireResizeEventToMb(FireResizeToMbArgs args)
        {
            base.Dispatcher?.Invoke(() => OnFireResizeEventToMb?.Invoke(this, args));
        }
        #endregion

        #region The event to notify core
        /// <summary>
        /// The URL and current Cancel flag go out as a request. When a non-null reply arrives, its
        /// CancelNavigate overwrites args.Cancel, letting the other side veto the navigation
        /// through the caller's own object.
        /// </summary>
        public void OnNavigation(NavigateEventArgs args)
        {
            _messenger.SendEvent(MessageType.NavigateToUrl
               , new EvneVik.WebView.Args.NavigateEventArgs() { Url = args.URL, CancelNavigate = args.Cancel }
               , (EvneVik.WebView.Args.NavigateEventArgs navArgs) => { if (navArgs != null) args.Cancel = navArgs.CancelNavigate; }
               );
        }
        public void OnTitleChange(TitleChangeEventArgs args)
        {
            // One-way message carrying only the title string; no reply is expected.
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.TitleChanged, SimpleJceObject<string>.New(args.Title)));
        }
        public void OnDocumentReady(DocumentReadyEventArgs args)
        {
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.DocumentReady, SimpleJceObject<string>.New(args.Url)));
        }
        public void OnErrorEvent(ConsoleEventArgs args)
        {
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.ErrorEvent, SimpleJceObject<string>.New($"Line=>{args.SourceLine}, SourceName=>{args.SourceName}, Message=>{args.Message}")));
        }
        /// <summary>
        /// Load begin, load end and net response notifications are accepted but nothing is sent for
        /// them.
        /// </summary>
        public void OnLoadUrlBeginEvent(LoadUrlBeginEventArgs args)
        {
        }
        public void OnLoadUrlEndEvent(LoadUrlEndEventArgs args)
        {
        }
        public void OnLoadingFinishEvent(LoadingFinishEventArgs args)
        {
            // Only a failed load is reported, carrying FailedReason; successful or other results
            // post nothing.
            if (args.LoadingResult == wkeLoadingResult.Failed)
            {
                _messenger.PostMessage(EventMessage.OfMessage(MessageType.LoadingError, SimpleJceObject<string>.New(args.FailedReason)));
            }
        }
        public void OnHandleNetResponseEvent(NetResponseEventArgs args)
        {
        }
        public void OnAfterCreatedEvent(int browserWindow)
        {
            // The window handle is sent as a plain int so the other side can track the native
            // window.
            _messenger.PostMessage(EventMessage.OfSimpleMessage(MessageType.SyncWindowHandle, browserWindow));
        }
        public void OnWindowCreateFailedEvent()
        {
            _messenger.PostMessage(EventMessage.OfMessage(MessageType.WindowCreateFailed, null));
        }

        /// <summary>
        /// Returns SendEvent's own result. The reply callback writes back into the object passed
        /// in: a non-empty Exception is copied and logged, otherwise RetValue is copied; a null
        /// reply only logs.
        /// </summary>
        public bool OnJsFunctionCall(JavascriptRpcCall javascriptRpcCall)
        {
            return _messenger.SendEvent(MessageType.RpcCall, javascriptRpcCall, (JavascriptRpcCall fun) => {
                if (fun == null)
                {
                    Logging.Error($"RpcCall Event Error! send=>{javascriptRpcCall}, received=>null", 3);
                    return;
                }
                if(!string.IsNullOrEmpty(fun.Exception))
                {
                    Logging.Error($"RpcCall Event Exception! send=>{javascriptRpcCall}, exception=>{fun.Exception}", 3);
                    javascriptRpcCall.Exception = fun.Exception;
                    return;
                }

                javascriptRpcCall.RetValue = fun.RetValue;
                });
        }

        public JsObjectPropertyInfo OnScriptGetProperty(GetJsObjectPropertyArgs args)
        {
            // Starts as UndefinedProperty and keeps that value unless a non-null reply replaces it
            // with its PropertyInfo.
            JsObjectPropertyInfo result = JsObjectPropertyInfo.UndefinedProperty;

            _messenger.SendEvent(MessageType.ScriptGetProperty, 
                args, 
                (GetJsObjectPropertyArgs output) => { if (output != null) result = output.PropertyInfo; }
            );

            return result;
        }
        #endregion
    }
}
