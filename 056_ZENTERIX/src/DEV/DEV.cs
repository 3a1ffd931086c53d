/*
 * Defines three Jce-serializable structs for one message. Message holds a MessageHeader at tag 0
 * and a MessageBody at tag 1. Each struct writes, reads and displays its own fields by numbered
 * tag. Serializing a Message recurses into the header and body through the same stream. The tag
 * numbers in each WriteTo must therefore match those in the paired ReadFrom and those the peer
 * uses.
 */
using System.Text;
using Wup.Jce;

namespace DEV
{
	/// <summary>
	/// Message
	/// </summary>
	public sealed class Message : JceStruct
	{
		/// <summary>
		/// Unlike the string and int fields of the nested structs, these two properties have no
		/// initializer and are null until assigned or read.
		/// </summary>
		public MessageHeader header { get; set; }
		public MessageBody body { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(header, 0);
			_os.Write(body, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The current property is passed as the fallback with the required flag off, so a
			// stream without tag 0 or 1 leaves the field as it was. The returned object must be
			// cast back to the struct type.
			header = (MessageHeader) _is.Read(header, 0, false);
			body = (MessageBody) _is.Read(body, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(header, "header");
			_ds.Display(body, "body");
		}
	}
}

namespace DEV
{
	/// <summary>
	/// MessageBody
	/// </summary>
	public sealed class MessageBody : JceStruct
	{
		private string _Event = "";

		public string Event
		{
			get { return _Event; }
			set { _Event = value; }
		}

		private string _content = "";

		public string content
		{
			get { return _content; }
			set { _content = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Event, 0, false);
			_os.Write(content, 1, false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Tags here start again at 0 because they only need to be unique within MessageBody,
			// not within the enclosing Message.
			Event = _is.Read(Event, 0, false);
			content = _is.Read(content, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(Event, "Event");
			_ds.Display(content, "content");
		}
	}
}

namespace DEV
{
	/// <summary>
	/// MessageHeader
	/// </summary>
	public sealed class MessageHeader : JceStruct
	{
		private string _messId = "";

		public string messId
		{
			get { return _messId; }
			set { _messId = value; }
		}

		private string _messType = "";

		public string messType
		{
			get { return _messType; }
			set { _messType = value; }
		}

		private string _extUuid = "";

		public string extUuid
		{
			get { return _extUuid; }
			set { _extUuid = value; }
		}

		private int _roomId = 0;

		public int roomId
		{
			get { return _roomId; }
			set { _roomId = value; }
		}

		private int _pushTime = 0;

		public int pushTime
		{
			get { return _pushTime; }
			set { _pushTime = value; }
		}

		/// <summary>
		/// Tags 0 to 4 follow declaration order, and ReadFrom uses the same tags. Renumbering one
		/// side without the other puts values into the wrong properties.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(messId, 0, false);
			_os.Write(messType, 1, false);
			_os.Write(extUuid, 2, false);
			_os.Write(roomId, 3);
			_os.Write(pushTime, 4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			messId = _is.Read(messId, 0, false);
			messType = _is.Read(messType, 1, false);
			extUuid = _is.Read(extUuid, 2, false);
			roomId = _is.Read(roomId, 3, false);
			pushTime = _is.Read(pushTime, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(messId, "messId");
			_ds.Display(messType, "messType");
			_ds.Display(extUuid, "extUuid");
			_ds.Display(roomId, "roomId");
			_ds.Display(pushTime, "pushTime");
		}
	}
}
