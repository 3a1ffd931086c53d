/*
 * Envelope carried over the pipe: a message id, a message type and opaque content bytes,
 * serialized at tags 0, 1 and 2. A positive id marks a request whose sender waits for a reply. The
 * factory helpers leave the id at 0 and serialize the given struct into Contents.
 */
using EvneVik.WebView.Enums;

using Zenterix.IPC.WebView.Jce;

using Wup.Jce;

namespace EvneVik.WebView.Rpc;

public class EventMessage : JceStruct
{
    public long MessageId { get; set; }

    /// <summary>
    /// Messenger assigns ids from 1 upward to the requests it sends and waits on.
    /// </summary>
    public bool IsSyncMessage => MessageId > 0;

    public MessageType MessageType { get; set; }

    /// <summary>
    /// Integer view of MessageType, used for serialization.
    /// </summary>
    public int MessageTypeVal
    {
        get => (int)MessageType;
        set => MessageType = (MessageType)value;
    }

    public byte[]? Contents { get; set; }

    public EventMessage()
    {
        MessageType = MessageType.Unknown;
        Contents = null;
    }

    protected EventMessage(MessageType messageType)
    {
        MessageType = messageType;
        Contents = null;
    }

    public override void WriteTo(JceOutputStream outputStream)
    {
        outputStream.Write(MessageId, 0);
        outputStream.Write(MessageTypeVal, 1);
        outputStream.Write(Contents, 2);
    }

    public override void ReadFrom(JceInputStream inputStream)
    {
        // Id and type are required on read; Contents may be absent.
        MessageId = inputStream.Read(MessageId, 0, true);
        MessageTypeVal = inputStream.Read(MessageTypeVal, 1, true);
        Contents = inputStream.Read(Contents, 2, false);
    }

    // Helper functions

    public static EventMessage OfMessage(MessageType messageId, JceStruct? jceContent = null)
    {
        return new EventMessage() {
            MessageType = messageId,
            Contents = JceSerializer.ToBytes(jceContent),
        };
    }

    public static EventMessage OfSimpleMessage<T>(MessageType messageType, T content)
    {
        return OfMessage(messageType, SimpleJceObject<T>.New(content));
    }

    public override string ToString()
    {
        return $"type={MessageType}, SyncId=>{MessageId}";
    }
}
