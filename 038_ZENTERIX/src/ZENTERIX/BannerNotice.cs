/*
 * Pairs a banner id with a string-to-string parameter map and a nested PresenterChannelInfo, and
 * moves all three through Jce tags 0 to 2. The nested struct is written and read as a single
 * tagged field.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class BannerNotice : Wup.Jce.JceStruct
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
        /// mParam and tChInfo are auto-properties with no initializer, so they start null, while
        /// lBannerId starts at 0.
        /// </summary>
        public Dictionary<string, string> mParam
        {
            get;
            set;
        }

        public PresenterChannelInfo tChInfo
        {
            get;
            set;
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lBannerId, 0);
            _os.Write(this.mParam, 1);
            _os.Write(this.tChInfo, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lBannerId = _is.Read(this.lBannerId, 0, false);
            // The generic Read results are cast back to the property types, and the current value
            // serves as the fallback when the tag is absent.
            this.mParam = (Dictionary<string, string>)_is.Read<Dictionary<string, string>>(this.mParam, 1, false);
            this.tChInfo = (PresenterChannelInfo)_is.Read<PresenterChannelInfo>(this.tChInfo, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lBannerId, "lBannerId");
            _ds.Display<string, string>(this.mParam, "mParam");
            _ds.Display<PresenterChannelInfo>(this.tChInfo, "tChInfo");
        }
    }
}
