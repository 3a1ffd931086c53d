/*
 * Returns a single int, iResult, as a JCE struct under tag 0; it is the only field that WriteTo,
 * ReadFrom and Display touch, and it starts at 0 on a new instance.
 */
using Wup.Jce;

namespace ZENTERIX {

 public sealed class ReportMessageRsp : Wup.Jce.JceStruct {
                public int iResult
                    {
                        get
                            {
                                return _iResult;
                            }
                        set
                            {
                                _iResult = value;
                            }
                    }
                private int _iResult;

                /// <summary>
                /// Writes iResult from its backing field under tag 0, the same tag ReadFrom reads
                /// back.
                /// </summary>
                public override void WriteTo(Wup.Jce.JceOutputStream _os)
                    {
                        _os.Write(this._iResult, 0);
                    }

                 public override void ReadFrom(Wup.Jce.JceInputStream _is)
                    {
                        this.iResult = _is.Read(this.iResult, 0, false);
                    }

                    public override void Display(System.Text.StringBuilder _os, int _level)
                        {
                            var _jd = new Wup.Jce.JceDisplayer(_os, _level);
                            _jd.Display(this.iResult, "iResult");
                        }
}
}
