/*
 * Pairs two nested JCE structs, a message base under tag 0 and a statistics block under tag 1, and
 * writes, reads and displays them in that order. Both properties are null on a new instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class RMessage : Wup.Jce.JceStruct {
                public RMessageBase tBase { get; set; }
                public RMessageStatistics tStat { get; set; }

                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write((Wup.Jce.JceStruct)this.tBase, 0);
                        _os.Write((Wup.Jce.JceStruct)this.tStat, 1);
                    }

                 /// <summary>
                 /// Each result is cast back to its struct type, so tags 0 and 1 must keep carrying
                 /// RMessageBase and RMessageStatistics.
                 /// </summary>
                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.tBase = (RMessageBase)_is.Read(this.tBase, 0, false);
                        this.tStat = (RMessageStatistics)_is.Read(this.tStat, 1, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.tBase, "tBase");
                            _jd.Display(this.tStat, "tStat");
                        }
}
}
