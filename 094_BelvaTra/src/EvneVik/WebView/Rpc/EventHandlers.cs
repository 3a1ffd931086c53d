using EvneVik.WebView.Args;
using EvneVik.WebView.Enums;
using System;
using System.Collections.Generic;
using Wup.Jce;
using Zenterix.IPC.WebView.Jce;

namespace EvneVik.WebView.Rpc;

/// <summary>
/// The handler of each message type; a sync message is answered with its handled content.
/// </summary>
public class EventHandlers
{
    public delegate byte[]? EventHandlerDelegate(EventMessage message);

    private readonly Dictionary<MessageType, EventHandlerDelegate> _mEventHandlers = new();

    public EventHandlers OnHandleRaw(MessageType messageType, EventHandlerDelegate handler)
    {
        _mEventHandlers[messageType] = handler;
        return this;
    }

    public EventHandlers OnHandle(MessageType messageType, Action act)
    {
        return OnHandleRaw(messageType, _ =>
        {
            act();
            return null;
        });
    }

    public EventHandlers OnHandle<T>(MessageType messageType, Action<T?> act) where T : JceStruct, new()
    {
        return OnHandleRaw(messageType, message =>
        {
            var content = JceSerializer.FromBytes<T>(message.Contents);
            act(content);
            return message.IsSyncMessage ? JceSerializer.ToBytes(content) : null;
        });
    }

    public EventHandlers OnHandleSimple<T>(MessageType messageType, Action<T> act)
    {
        return OnHandle<SimpleJceObject<T>>(messageType, simple => act(simple.Object));
    }

    public HandleResult HandleEvent(EventMessage message)
    {
        var result = new HandleResult { IsHandled = false, Message = message };
        if (!_mEventHandlers.TryGetValue(message.MessageType, out var handler))
        {
            return result;
        }

        try
        {
            result.Result = handler(message);
        }
        catch (Exception ex)
        {
            result.Exception = ex.Message;
            Logging.Exception($"Handle Event Failed! event=>{message}, exception=>{ex}");
        }
        finally
        {
            result.IsHandled = true;
        }

        return result;
    }
}
