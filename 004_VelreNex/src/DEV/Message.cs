/*
 * JCE struct pairing a MessageHeader at tag 0 with a MessageBody at tag 1; WriteTo, ReadFrom and
 * Display visit them in that order.
 */
namespace DEV {
  public sealed class Message : global::Wup.Jce.JceStruct {

    public MessageHeader header { get; set;}

    public MessageBody body { get; set;}

    public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
      _os.Write(this.header, 0);
      _os.Write(this.body, 1);
    }

    /// <summary>
    /// Both properties start null; each Read receives the current value with its tag, and the
    /// returned object replaces it.
    /// </summary>
    public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
      this.header = (MessageHeader)_is.Read<MessageHeader>(this.header, 0, false);
      this.body = (MessageBody)_is.Read<MessageBody>(this.body, 1, false);
    }

    public override void Display(global::System.Text.StringBuilder _os, int _level) {
      global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
      _ds.Display<MessageHeader>(this.header, "header");
      _ds.Display<MessageBody>(this.body, "body");
    }

  }

} // end of namespace DEV
