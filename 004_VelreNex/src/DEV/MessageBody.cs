/*
 * JCE struct holding two strings, Event at tag 0 and content at tag 1, each backed by a field that
 * starts empty rather than null.
 */
namespace DEV {
  public sealed class MessageBody : global::Wup.Jce.JceStruct {

    public string Event { get { return this._Event; } set { this._Event = value; } }
    private string _Event = "";

    public string content { get { return this._content; } set { this._content = value; } }
    private string _content = "";

    /// <summary>
    /// These tags must equal those in ReadFrom; swapping 0 and 1 on one side would read Event as
    /// content.
    /// </summary>
    public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
      _os.Write(this.Event, 0, true);
      _os.Write(this.content, 1, true);
    }

    public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
      this.Event = _is.Read(this.Event, 0, false);
      this.content = _is.Read(this.content, 1, false);
    }

    public override void Display(global::System.Text.StringBuilder _os, int _level) {
      global::Wup.Jce.JceDisplayer _ds = new global::Wup.Jce.JceDisplayer(_os, _level);
      _ds.Display(this.Event, "Event");
      _ds.Display(this.content, "content");
    }

  }

} // end of namespace DEV
