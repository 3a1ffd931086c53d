/*
 * Wraps an ACRankItem as tItemBase under JCE tag 0 and adds an integer iIsLive under tag 2. Tag 1
 * is neither written nor read.
 */
using System.Text;

using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACRoomHourRankItem : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tItemBase, 0);
            _os.Write(this._iIsLive, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reads the nested ACRankItem through its own ReadFrom. The cast is needed because the
            // struct overload returns a base-typed value.
            this.tItemBase = (ACRankItem)_is.Read(this.tItemBase, 0, false);
            this.iIsLive = _is.Read(this.iIsLive, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.tItemBase, "tItemBase");
            _jd.Display(this.iIsLive, "iIsLive");
        }


        private int _iIsLive;

        /// <summary>
        /// Auto-property with no initializer, so tItemBase is null on a new object until it is
        /// assigned or read.
        /// </summary>
        public ACRankItem tItemBase
        {
            get;
            set;
        }

        public int iIsLive
        {
            get
            {
                return this._iIsLive;
            }
            set
            {
                this._iIsLive = value;
            }
        }
    }
}
