/*
 * Wraps a VideoTopic as one entry in a topic list. It adds a view style, background and icon
 * images, an action string, a VideoTopicNum limit record and a game id. WriteTo sends these at
 * tags 0 to 6, ReadFrom reads them back at the same tags, and Display prints them by name. The two
 * struct-typed fields have no initializer, so they are null until set or decoded.
 */
using ZENTERIX;

namespace ZENTERIX
{
    /// <summary>
    /// 话题流结构
    /// </summary>
    public sealed class VideoTopicListItem : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 话题结构
        /// </summary>
        
        private ZENTERIX.VideoTopic _tTopic;

        /// <summary>
        /// 视图结构
        /// </summary>
        
        private string _sViewStyle = "";

        /// <summary>
        /// 背部图片地址
        /// </summary>
        
        private string _sBackImage = "";

        /// <summary>
        /// 头部图片
        /// </summary>
        
        private string _sIcon = "";

        /// <summary>
        /// 动作
        /// </summary>
        
        private string _sAction = "";

        /// <summary>
        /// 展示规则
        /// </summary>
        
        private ZENTERIX.VideoTopicNum _tLimit;

        /// <summary>
        /// 新增游戏分区id，用于上报数据
        /// </summary>
        
        private int _iGameId = 0;

        /// <summary>
        /// Nested at tag 0, so the whole VideoTopic with its 27 tags is encoded inside this item's
        /// tag 0.
        /// </summary>
        public ZENTERIX.VideoTopic tTopic
        {
            get { return _tTopic; }
            set { _tTopic = value; }
        }

        public string sViewStyle
        {
            get { return _sViewStyle; }
            set { _sViewStyle = value; }
        }

        public string sBackImage
        {
            get { return _sBackImage; }
            set { _sBackImage = value; }
        }

        public string sIcon
        {
            get { return _sIcon; }
            set { _sIcon = value; }
        }

        public string sAction
        {
            get { return _sAction; }
            set { _sAction = value; }
        }

        /// <summary>
        /// A separate object from tTopic. Its own iTopicId is not checked against tTopic.iTopicId
        /// here.
        /// </summary>
        public ZENTERIX.VideoTopicNum tLimit
        {
            get { return _tLimit; }
            set { _tLimit = value; }
        }

        /// <summary>
        /// The last field, at tag 6. It stays 0 when never set, or when a fresh item is decoded
        /// from a stream without that tag.
        /// </summary>
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tTopic, 0);
            _os.Write(this.sViewStyle, 1, true);
            _os.Write(this.sBackImage, 2, true);
            _os.Write(this.sIcon, 3, true);
            _os.Write(this.sAction, 4, true);
            _os.Write(this.tLimit, 5);
            _os.Write(this.iGameId, 6);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The current tTopic, null on a fresh item, is handed to Read with tag 0. The result
            // is cast to VideoTopic and replaces the field.
            this.tTopic = (ZENTERIX.VideoTopic)_is.Read(this.tTopic, 0, false);
            this.sViewStyle = (string)_is.Read(this.sViewStyle, 1, false);
            this.sBackImage = (string)_is.Read(this.sBackImage, 2, false);
            this.sIcon = (string)_is.Read(this.sIcon, 3, false);
            this.sAction = (string)_is.Read(this.sAction, 4, false);
            this.tLimit = (ZENTERIX.VideoTopicNum)_is.Read(this.tLimit, 5, false);
            this.iGameId = (int)_is.Read(this.iGameId, 6, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tTopic, "tTopic");
            _ds.Display(this.sViewStyle, "sViewStyle");
            _ds.Display(this.sBackImage, "sBackImage");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.sAction, "sAction");
            _ds.Display(this.tLimit, "tLimit");
            _ds.Display(this.iGameId, "iGameId");
        }

    }
}
