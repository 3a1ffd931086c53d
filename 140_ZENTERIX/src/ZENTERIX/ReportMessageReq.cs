/*
 * Groups three nested JCE structs, a UserId under tag 0, an RMessageScene under tag 1 and an
 * RMessageBase under tag 2, and writes, reads and displays them in that order. All three
 * properties are null on a new instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class ReportMessageReq : Wup.Jce.JceStruct {
                public UserId tId { get; set; }
                public RMessageScene tScene { get; set; }
                public RMessageBase tMessage { get; set; }

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write((Wup.Jce.JceStruct)this.tId, 0);
                        _os.Write((Wup.Jce.JceStruct)this.tScene, 1);
                        _os.Write((Wup.Jce.JceStruct)this.tMessage, 2);
                    }

                 /// <summary>
                 /// Each result is cast back to the struct type expected at its tag, so the peer
                 /// must send those same types at tags 0 to 2.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.tId = (UserId)_is.Read(this.tId, 0, false);
                        this.tScene = (RMessageScene)_is.Read(this.tScene, 1, false);
                        this.tMessage = (RMessageBase)_is.Read(this.tMessage, 2, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.tId, "tId");
                            _jd.Display(this.tScene, "tScene");
                            _jd.Display(this.tMessage, "tMessage");
                        }
}
}
