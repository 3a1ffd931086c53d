namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 专属待遇
    /// </summary>
    public sealed class EffectInfoV2 : JceStruct
    {
        /// <summary>
        /// 颜色配置 1:白色 2:绿色 3:蓝色 4:紫色 5:金色 6:彩色
        /// </summary>
        private int _iStreamColor;

        /// <summary>
        /// Gets or sets 颜色配置 1:白色 2:绿色 3:蓝色 4:紫色 5:金色 6:彩色
        /// </summary>
        public int iStreamColor
        {
            get
            {
                return this._iStreamColor;
            }

            set
            {
                this._iStreamColor = value;
            }
        }

        /// <summary>
        /// The colour is the only field and sits at tag 0. EffectInfo uses tag 1 for the same
        /// value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iStreamColor, 0);
        }

        /// <summary>
        /// A payload without tag 0 leaves the colour as it was. On a new instance that is 0, which
        /// is not one of the listed colours.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iStreamColor = _is.Read(this.iStreamColor, 0, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iStreamColor, "iStreamColor");
        }
    }
}
