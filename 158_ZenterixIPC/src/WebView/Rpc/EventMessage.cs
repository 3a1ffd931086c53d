/*
 * Envelope sent over the pipe: a message id, a MessageType and already-serialized contents,
 * written as JCE tags 0, 1 and 2. A positive id marks a message whose sender waits for a reply;
 * the factory methods leave the id at 0, so their messages are one-way until an id is assigned.
 */
using Zenterix.IPC.WebView.Enums;
using Zenterix.IPC.WebView.Jce;

namespace Zenterix.IPC.WebView.Rpc
{
	public class EventMessage : Wup.Jce.JceStruct
	{
		public long MessageId { get; set; }

		public bool IsSyncMessage
		{
			get { return MessageId > 0; }
		}

		public MessageType MessageType { get; set; }

		public int MessageTypeVal
		{
			get { return (int) MessageType; }
			set { MessageType = (MessageType) value; }
		}

		public byte[] Contents { get; set; }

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

		public override void WriteTo(Wup.Jce.JceOutputStream outputStream)
		{
			outputStream.Write(MessageId, 0);
			outputStream.Write(MessageTypeVal, 1);
			outputStream.Write(Contents, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream inputStream)
		{
			MessageId = inputStream.Read(MessageId, 0, true);
			MessageTypeVal = inputStream.Read(MessageTypeVal, 1, true);
			// Contents is optional on read, so a message without tag 2 still decodes.
			Contents = inputStream.Read(Contents, 2, false);
		}

		public static EventMessage OfMessage(MessageType messageId, Wup.Jce.JceStruct jceContent = null)
		{
			return new EventMessage
			{
				MessageType = messageId,
				Contents = JceSerializer.ToBytes(jceContent),
			};
		}

		public static EventMessage OfSimpleMessage<T>(MessageType messageType, T content)
		{
			// Wraps a plain value in SimpleJceObject so it can travel as JCE contents.
			return OfMessage(messageType, SimpleJceObject<T>.New(content));
		}

		public override string ToString()
		{
			return $"type={MessageType}, SyncId=>{MessageId}";
		}
	}
}
