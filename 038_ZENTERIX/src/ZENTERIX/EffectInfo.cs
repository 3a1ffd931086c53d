namespace ZENTERIX
{
    using Wup.Jce;

    /// <summary>
    /// 专属待遇
    /// </summary>
    public sealed class EffectInfo : JceStruct
    {
        /// <summary>
        /// 颜色配置 1:白色 2:绿色 3:蓝色 4:紫色 5:金色 6:彩色
        /// </summary>
        private int _iStreamColor;

        /// <summary>
        /// 效果循环规则 1：一直循环 2：循环有上限 3：只有第一次出现时有小窗特效
        /// </summary>
        private int _iTriggerType;

        /// <summary>
        /// 出现次数上限
        /// </summary>
        private int _iStreamTiggerNum;

        /// <summary>
        /// 触发大礼物动效 0不触发 1围观霸屏动效 2围观登场动效
        /// </summary>
        private int _iBigGiftTiggerNum;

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
        /// Gets or sets 效果循环规则 1：一直循环 2：循环有上限 3：只有第一次出现时有小窗特效
        /// </summary>
        public int iTriggerType
        {
            get
            {
                return this._iTriggerType;
            }

            set
            {
                this._iTriggerType = value;
            }
        }

        /// <summary>
        /// Gets or sets 出现次数上限
        /// </summary>
        public int iStreamTiggerNum
        {
            get
            {
                return this._iStreamTiggerNum;
            }

            set
            {
                this._iStreamTiggerNum = value;
            }
        }

        /// <summary>
        /// Gets or sets 触发大礼物动效 0不触发 1围观霸屏动效 2围观登场动效
        /// </summary>
        public int iBigGiftTiggerNum
        {
            get
            {
                return this._iBigGiftTiggerNum;
            }

            set
            {
                this._iBigGiftTiggerNum = value;
            }
        }

        /// <summary>
        /// Tags start at 1 here, while EffectInfoV2 puts the colour at tag 0. If bytes from one
        /// type are read by the other, the colour keeps its current value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iStreamColor, 1);
            _os.Write(this.iTriggerType, 2);
            // Per the field notes, the appearance limit goes with trigger type 2, the loop with an
            // upper bound. Type 1 loops with no limit.
            _os.Write(this.iStreamTiggerNum, 3);
            // Values 0 to 2 as listed on the field. 0 triggers no big-gift animation.
            _os.Write(this.iBigGiftTiggerNum, 4);
        }

        /// <summary>
        /// Absent tags keep their current values. On a fresh instance every field reads as 0, which
        /// is outside the 1-based colour and trigger lists.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iStreamColor = _is.Read(this.iStreamColor, 1, false);
            this.iTriggerType = _is.Read(this.iTriggerType, 2, false);
            this.iStreamTiggerNum = _is.Read(this.iStreamTiggerNum, 3, false);
            this.iBigGiftTiggerNum = _is.Read(this.iBigGiftTiggerNum, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(this.iStreamColor, "iStreamColor");
            _jd.Display(this.iTriggerType, "iTriggerType");
            _jd.Display(this.iStreamTiggerNum, "iStreamTiggerNum");
            _jd.Display(this.iBigGiftTiggerNum, "iBigGiftTiggerNum");
        }
    }
}
