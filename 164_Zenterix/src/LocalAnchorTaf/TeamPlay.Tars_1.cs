/*
 * Four Jce structs, each holding a user id at tag 0. Three of them also hold a string at tag 1:
 * the token in WebTokenRsp, the URL in WebUrlReq and the token URL in WebUrlRsp. Each WriteTo
 * emits fields by tag, and the matching ReadFrom reads the same tags back, so a tag changed on one
 * side must change on the other.
 */
using Wup.Jce;

namespace LocalAnchorTaf
{
  public class WebTokenReq : JceStruct
  {
    public long lUid { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUid, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      // The current value is passed as the default, so a missing tag 0 leaves lUid as it was,
      // which is 0 on a fresh instance.
      this.lUid = _is.Read(this.lUid, 0, false);
    }
  }

  public class WebTokenRsp : JceStruct
  {
    public long lUid { get; set; }

    public string sWebToken { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUid, 0);
      _os.Write(this.sWebToken, 1, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lUid = _is.Read(this.lUid, 0, false);
      // Tag 1 here must match the tag 1 written above. A missing tag leaves sWebToken unchanged,
      // which is null on a fresh instance because it has no initializer.
      this.sWebToken = _is.Read(this.sWebToken, 1, false);
    }
  }

  public class WebUrlReq : JceStruct
  {
    public long lUid { get; set; }

    public string sUrl { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUid, 0);
      _os.Write(this.sUrl, 1, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lUid = _is.Read(this.lUid, 0, false);
      this.sUrl = _is.Read(this.sUrl, 1, false);
    }
  }

  public class WebUrlRsp : JceStruct
  {
    public long lUid { get; set; }

    public string sTokenUrl { get; set; }

    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.lUid, 0);
      _os.Write(this.sTokenUrl, 1, false);
    }

    public override void ReadFrom(JceInputStream _is)
    {
      this.lUid = _is.Read(this.lUid, 0, false);
      this.sTokenUrl = _is.Read(this.sTokenUrl, 1, false);
    }
  }
}
