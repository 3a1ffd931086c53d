/*
 * Holds three numbers, an int iPos and two longs, lPosTime and lSignInFlag, on Jce tags 0 to 2,
 * with the WriteTo, ReadFrom and Display methods. This type only stores and transfers lSignInFlag
 * and does not interpret its value.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FansSignInfo : JceStruct
    {
        private int _iPos;
        private long _lPosTime;
        private long _lSignInFlag;

        public int iPos
        {
            get => this._iPos;
            set => this._iPos = value;
        }

        public long lPosTime
        {
            get => this._lPosTime;
            set => this._lPosTime = value;
        }

        public long lSignInFlag
        {
            get => this._lSignInFlag;
            set => this._lSignInFlag = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Write order matches both the tag order and the declaration order, 0 to 2.
            _os.Write(this.iPos, 0);
            _os.Write(this.lPosTime, 1);
            _os.Write(this.lSignInFlag, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iPos = _is.Read(this.iPos, 0, false);
            this.lPosTime = _is.Read(this.lPosTime, 1, false);
            this.lSignInFlag = _is.Read(this.lSignInFlag, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iPos, nameof(iPos));
            jceDisplayer.Display(this.lPosTime, nameof(lPosTime));
            jceDisplayer.Display(this.lSignInFlag, nameof(lSignInFlag));
        }
    }
}
