/*
 * Request/reply and fire-and-forget messaging over a BasicPipe using serialized EventMessages.
 * SendMessage tags each request with a fresh positive id and blocks through EventSynchronizer
 * until the matching RpcCallSyncRet reply arrives. Incoming messages are decoded and dispatched to
 * Handler. For requests, a result is posted back as RpcCallSyncRet. Replies to this side's own
 * requests go to the waiting caller through the handler registered in the constructor.
 */
using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using Zenterix.IPC.WebView.Jce;
using EvneVik.WebView.Pipe;
using System;
using Wup.Jce;

namespace EvneVik.WebView.Rpc;

public class Messenger
{
    private readonly EventSynchronizer _eventSynchronizer = new();
    private long _syncMessageIdCounter;
    private BasicPipe? _mPipe;

    /// <summary>
    /// Each read increments the counter, so ids start at 1 and are positive, which marks a message
    /// as a request.
    /// </summary>
    private long SyncMessageId => ++_syncMessageIdCounter;

    public BasicPipe? Pipe
    {
        set
        {
            _mPipe = value;

            if (_mPipe != null)
            {
                // Every incoming payload on the pipe goes through OnHandleEventMessage.
                _mPipe.EventReadData += (_, args) => OnHandleEventMessage(args.DataBytes);
            }
        }
    }

    public bool IsConnected => _mPipe != null && _mPipe.IsConnected;

    public EventHandlers Handler { get; } = new();

    public Messenger()
    {
        // Routes replies to requests sent from here back to their waiting caller.
        Handler.OnHandle<HandleResult>(MessageType.RpcCallSyncRet, OnReceiveEventResult);
    }

    public bool SendMessage(EventMessage message, Action<byte[]?>? act)
    {
        if (_mPipe == null || !IsConnected)
        {
            Logging.Error($"Pipe Did not Connected! event=>{message}");
            return false;
        }

        // Returns false only when no pipe is connected. After the write, the call blocks until a
        // reply arrives or Shutdown runs. act then receives the reply bytes, or null when the wait
        // was cancelled or the peer reported the request unhandled. Write exceptions are not
        // caught here.
        message.MessageId = SyncMessageId;
        _mPipe?.WriteByteArray(JceSerializer.ToBytes(message));

        var result = _eventSynchronizer.SyncEventResult(message.MessageId);
        if (act != null)
        {
            act(result);
        }

        return true;
    }

    public bool SendEvent<T>(MessageType messageType, T args, Action<T?> act) where T : JceStruct, new()
    {
        return SendMessage(EventMessage.OfMessage(messageType, args),
                           bytes =>
                               {
                                   // The reply bytes are decoded into T before act runs.
                                   var t = JceSerializer.FromBytes<T>(bytes);
                                   act(t);
                               }
                          );
    }

    public void PostMessage(EventMessage message)
    {
        if (_mPipe == null || !IsConnected)
        {
            Logging.Error($"Pipe Did not Connected! event=>{message}");
            return;
        }

        try
        {
            // The message id is left as given, 0 from the factory helpers, so the peer sends no
            // reply.
            _mPipe?.WriteByteArray(JceSerializer.ToBytes(message));
        }
        catch (Exception ex)
        {
            Logging.Exception($"Write Pipe Data Failed! event=>{message}, exception=>{ex}");
        }
    }

    public void Shutdown()
    {
        _eventSynchronizer.ShutDown();
    }

    private void OnReceiveEventResult(HandleResult? args)
    {
        try
        {
            if (args != null)
            {
                // The reply carries the original request in Message, whose id matches the waiting
                // caller; an unhandled request is passed on as null.
                _eventSynchronizer.OnSyncEvent(args.Message.MessageId, args.IsHandled ? args.Result : null);
            }
        }
        catch (Exception ex)
        {
            Logging.Exception($"Failed To Receive Event Result! result=>{args}, exception=>{ex}");
        }
    }

    private void OnHandleEventMessage(byte[]? eventBytes)
    {
        EventMessage? message = null;
        HandleResult? result = null;

        try
        {
            message = JceSerializer.FromBytes<EventMessage>(eventBytes);
            result = Handler.HandleEvent(message);
        }
        catch (Exception ex)
        {
            Logging.Exception($"EventHandler Exception! exception=>{ex}");
        }
        finally
        {
            if (message != null)
            {
                // Only requests get a reply, and replies carry id 0, so they never trigger one. If
                // the handler threw, the reply still goes out as a HandleResult holding just the
                // message.
                if (message.IsSyncMessage)
                {
                    result ??= new HandleResult { Message = message };
                    PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet, result));
                }
            }
            else
            {
                // If the bytes could not be decoded at all, an RpcCallSyncRet with no content is
                // posted.
                PostMessage(EventMessage.OfMessage(MessageType.RpcCallSyncRet));
            }
        }
    }
}
