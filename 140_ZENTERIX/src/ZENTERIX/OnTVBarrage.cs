/*
 * Carries one TV barrage message as a four-field Jce struct: the sender uid, the text, a type code
 * and a colour code at tags 0 to 3. WriteTo, ReadFrom and Display walk those fields in that order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 电视弹幕
     */
    public sealed class OnTVBarrage : JceStruct
    {
        /**
         * [S]用户uid
         */
        private long _lUid  = 0;
        
        /**
         * [S]发言的具体内容
         */
        private string _sContent  = "";
        
        /**
         * 电视弹幕类型
         */
        private int _iTVType  = 0;
        
        /**
         * 电视弹幕颜色
         */
        private int _iTVColor  = 0;
        
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }
        
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                this._sContent = value;
            }
        }
        
        public int iTVType
        {
            get
            {
                return this._iTVType;
            }
            set
            {
                this._iTVType = value;
            }
        }
        
        /// <summary>
        /// Tag 3; the colour is an int code with no range check here, defaulting to 0.
        /// </summary>
        public int iTVColor
        {
            get
            {
                return this._iTVColor;
            }
            set
            {
                this._iTVColor = value;
            }
        }

        /// <summary>
        /// Only the text at tag 1 gets the extra true argument; the uid and the two codes are
        /// written without it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._lUid, 0);
            _os.Write(this._sContent, 1, true);
            _os.Write(this._iTVType, 2);
            _os.Write(this._iTVColor, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
            this.iTVType = _is.Read(this.iTVType, 2, false);
            this.iTVColor = _is.Read(this.iTVColor, 3, false);
        }
        
        /// <summary>
        /// The uid and text are printed under the labels Uid and SpeakContent instead of their
        /// property names, while the two codes keep theirs.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._lUid, "Uid");
            _ds.Display(this._sContent, "SpeakContent");
            _ds.Display(this._iTVType, "iTVType");
            _ds.Display(this._iTVColor, "iTVColor");
        }

        public OnTVBarrage() {}
    }
}
