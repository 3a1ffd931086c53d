/*
 * Describes one prop in the Jce format: an int id, a name, a map from long user ids to short
 * counts, and a tips string. WriteTo, ReadFrom and Display cover the four members under tags 0 to
 * 3 in the same order, so a change to one method has to be made in all three.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 道具视图
    /// </summary>
    public sealed class PropView : JceStruct
    {
        #region 字段
        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private int _id;

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private string _name = "";

        /// <summary>
        /// 属性：1.0，是否必须：否
        /// </summary>
        private string _tips = "";
        #endregion

        #region 属性
        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>道具ID 固定1003</para>
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>道具名称 “灯牌体验卡”</para>
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>uid列表(防止uid作key转化成string有精度丢失)，整形转成短整形表示购买数</para>
        /// </summary>
        public System.Collections.Generic.Dictionary<long, short> uids { get; set; }

        /// <summary>
        /// <para>属性：1.0，是否必须：否</para>
        /// <para>灯牌文案</para>
        /// </summary>
        public string tips
        {
            get { return _tips; }
            set { _tips = value; }
        }
        #endregion

        #region 重写方法
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="_os"></param>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(id, 0);
            _os.Write(name, 1, false);
            // uids has no initializer, so it stays null until a caller sets it or ReadFrom fills
            // it. By contrast, name and tips start as empty strings.
            _os.Write(uids, 2);
            _os.Write(tips, 3, false);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <param name="_is"></param>
        public override void ReadFrom(JceInputStream _is)
        {
            id = _is.Read(id, 0, false);
            name = _is.Read(name, 1, false);
            // The reader returns the map as an object, hence the cast. Passing the current map
            // supplies the value that is kept when tag 2 is absent.
            uids = (Dictionary<long, short>)_is.Read(uids, 2, false);
            tips = _is.Read(tips, 3, false);
        }

        /// <summary>
        /// 获取对象的可读字符串
        /// </summary>
        /// <param name="_os"></param>
        /// <param name="_level"></param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(id, "id");
            _ds.Display(name, "name");
            _ds.Display(uids, "uids");
            _ds.Display(tips, "tips");
        }
        #endregion
    }
}
