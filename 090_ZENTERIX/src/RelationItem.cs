/*
 * Holds one entry of a relation list: the other user's long id, an int relation code and four int
 * times, exchanged in the Jce format. WriteTo writes the six members under tags 0 to 5, ReadFrom
 * reads them back under the same tags, and Display prints them by name in that order. The three
 * lists must stay aligned member for member.
 */
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 关系列表项
    /// </summary>
    public sealed class RelationItem : JceStruct
    {
        #region 字段
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private long _lUid;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iRelation;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iSubscribeToTime;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iSubscribeFromTime;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iBlackTime;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _iModifyTime;
        #endregion

        #region 属性
        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>UID</para>
        /// </summary>
        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>关系,see RelationType</para>
        /// </summary>
        public int iRelation
        {
            // The setter stores any int without checking it against a set of allowed codes.
            get { return _iRelation; }
            set { _iRelation = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>我关注某人的时间，该时间与iModifyTime无关</para>
        /// </summary>
        public int iSubscribeToTime
        {
            // Like the other three time members, this is a 32-bit int, so a time value must fit in
            // the Int32 range to be held here.
            get { return _iSubscribeToTime; }
            set { _iSubscribeToTime = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>某人订阅了我的时间，该时间与iModifyTime无关</para>
        /// </summary>
        public int iSubscribeFromTime
        {
            get { return _iSubscribeFromTime; }
            set { _iSubscribeFromTime = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>我拉黑某人的时间，该时间与iModifyTime无关</para>
        /// </summary>
        public int iBlackTime
        {
            get { return _iBlackTime; }
            set { _iBlackTime = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>修改时间，以这个时间为准，从小到大排序</para>
        /// </summary>
        public int iModifyTime
        {
            get { return _iModifyTime; }
            set { _iModifyTime = value; }
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="_os"></param>
        public override void WriteTo(JceOutputStream _os)
        {
            // The tags follow the member order. The peer matches fields by tag number, so
            // renumbering or reordering them breaks exchange with existing senders and receivers.
            _os.Write(lUid, 0);
            _os.Write(iRelation, 1);
            _os.Write(iSubscribeToTime, 2);
            _os.Write(iSubscribeFromTime, 3);
            _os.Write(iBlackTime, 4);
            _os.Write(iModifyTime, 5);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="_is"></param>
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read is optional and takes the current value as its default, so a missing tag
            // keeps the old value. For example, a message carrying only tags 0 and 1 leaves all
            // four time members at 0 on a new instance.
            lUid = _is.Read(lUid, 0, false);
            iRelation = _is.Read(iRelation, 1, false);
            iSubscribeToTime = _is.Read(iSubscribeToTime, 2, false);
            iSubscribeFromTime = _is.Read(iSubscribeFromTime, 3, false);
            iBlackTime = _is.Read(iBlackTime, 4, false);
            iModifyTime = _is.Read(iModifyTime, 5, false);
        }

        /// <summary>
        /// 获取对象的可读字符串
        /// </summary>
        /// <param name="_os"></param>
        /// <param name="_level"></param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Display labels match the property names exactly, one entry per member in tag order.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(iRelation, "iRelation");
            _ds.Display(iSubscribeToTime, "iSubscribeToTime");
            _ds.Display(iSubscribeFromTime, "iSubscribeFromTime");
            _ds.Display(iBlackTime, "iBlackTime");
            _ds.Display(iModifyTime, "iModifyTime");
        }
        #endregion
    }
}
