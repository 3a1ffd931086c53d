/*
 * Holds the reply to a barrage send: an int result under tag 0 and a nested OnTVUserInfoRsp under
 * tag 1. WriteTo encodes them, ReadFrom decodes them with both tags optional, and Display renders
 * them as text.
 */
namespace ZENTERIX
{
    public sealed class SendOnTVBarrageRsp : Wup.Jce.JceStruct
    {
        private int _iRet;

        public int iRet
        {
            get
            {
                return this._iRet;
            }

            set
            {
                this._iRet = value;
            }
        }

        public OnTVUserInfoRsp tInfo
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.tInfo, 1);
        }

        /// <summary>
        /// Overwrites both properties on each call; when tag 0 is missing, iRet falls back to its
        /// current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iRet = _is.Read(this.iRet, 0, false);
            this.tInfo = (OnTVUserInfoRsp)_is.Read(this.tInfo, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.tInfo, "tInfo");
        }
    }
}
