/*
 * Wraps a banner id at tag 0 and a nested BannerResourceBase at tag 1, so the nested struct's own
 * tags 0 to 4 are carried inside the field at tag 1.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class BannerResource : Wup.Jce.JceStruct
    {
        private long _lBannerId = 0L;

        public long lBannerId
        {
            get
            {
                return this._lBannerId;
            }
            set
            {
                this._lBannerId = value;
            }
        }

        /// <summary>
        /// With no initializer, tBase is null until it is assigned or filled by ReadFrom.
        /// </summary>
        public BannerResourceBase tBase
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lBannerId, 0);
            _os.Write(this.tBase, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lBannerId = _is.Read(this.lBannerId, 0, false);
            this.tBase = (BannerResourceBase)_is.Read<BannerResourceBase>(this.tBase, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lBannerId, "lBannerId");
            _ds.Display<BannerResourceBase>(this.tBase, "tBase");
        }
    }
}
