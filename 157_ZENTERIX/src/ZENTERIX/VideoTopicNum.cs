/*
 * Records per-topic display counters as a Jce struct of four ints: topic id, shown total, watch
 * count and a timestamp. They are written and read at tags 0 to 3 and printed by Display.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 话题数限额
    /// </summary>
    public sealed class VideoTopicNum : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 话题id
        /// </summary>
        
        private int _iTopicId = 0;

        /// <summary>
        /// 展示总数
        /// </summary>
        
        private int _iShowNum = 0;

        /// <summary>
        /// 观看数
        /// </summary>
        
        private int _iWatchNum = 0;

        /// <summary>
        /// 上次刷推荐取得当前时间
        /// </summary>
        
        private int _iTimeStamp = 0;

        public int iTopicId
        {
            get { return _iTopicId; }
            set { _iTopicId = value; }
        }

        /// <summary>
        /// iShowNum and iWatchNum are stored separately; nothing here keeps the watch count at or
        /// below the show count.
        /// </summary>
        public int iShowNum
        {
            get { return _iShowNum; }
            set { _iShowNum = value; }
        }

        public int iWatchNum
        {
            get { return _iWatchNum; }
            set { _iWatchNum = value; }
        }

        /// <summary>
        /// Held in a 32-bit int. A count of seconds fits up to 2,147,483,647, whereas a millisecond
        /// clock value would not fit.
        /// </summary>
        public int iTimeStamp
        {
            get { return _iTimeStamp; }
            set { _iTimeStamp = value; }
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iTopicId, 0);
            _os.Write(this.iShowNum, 1);
            _os.Write(this.iWatchNum, 2);
            _os.Write(this.iTimeStamp, 3);
        }

        
        /// <summary>
        /// Reads the four tags in the same order WriteTo writes them. A tag absent from a fresh
        /// instance's stream leaves that field at 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iTopicId = (int)_is.Read(this.iTopicId, 0, false);
            this.iShowNum = (int)_is.Read(this.iShowNum, 1, false);
            this.iWatchNum = (int)_is.Read(this.iWatchNum, 2, false);
            this.iTimeStamp = (int)_is.Read(this.iTimeStamp, 3, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iTopicId, "iTopicId");
            _ds.Display(this.iShowNum, "iShowNum");
            _ds.Display(this.iWatchNum, "iWatchNum");
            _ds.Display(this.iTimeStamp, "iTimeStamp");
        }

    }
}
