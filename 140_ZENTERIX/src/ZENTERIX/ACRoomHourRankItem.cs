/*
 * Wraps an ACRankItem base with an iIsLive status for an hourly ranking. The base is written under
 * tag 0 and the status under tag 2. The same tags are read back, and both members are printed.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 小时榜item
    /// </summary>
    public sealed class ACRoomHourRankItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Starts at 0, the first of the values listed on the property.
        /// </summary>
        private int _iIsLive = 0;
        public ACRankItem tItemBase { get; set; } = null;
        /// <summary>
        /// 是否正在开播 0-否 1-直播中 2-未开通频道
        /// </summary>
        public int iIsLive
        {
            get
            {
                return _iIsLive;
            }
            set
            {
                _iIsLive = value;
            }
        }
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tItemBase, 0);
            // Tag 1 is skipped, so iIsLive must keep tag 2 to match ReadFrom.
            _os.Write(this.iIsLive, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tItemBase = _is.Read(this.tItemBase, 0, false);
            this.iIsLive = _is.Read(this.iIsLive, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tItemBase, "tItemBase");
            _ds.Display(this.iIsLive, "iIsLive");
        }

    }
}
