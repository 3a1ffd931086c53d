/*
 * Describes one ranking activity entry point (id, icon, name, weight, page position and jump link)
 * and serializes it field by field. WriteTo, ReadFrom and Display walk the six fields in the same
 * order, using tags 0 through 5. A peer must use the same tag for each field, or values land in
 * the wrong property.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 活动入口信息
    /// </summary>
    public sealed class ActivityDIYRankIdInfo : JceStruct
    {
        /// <summary>
        /// 活动id
        /// </summary>
        private int _iRankId = default(int);

        /// <summary>
        /// 活动id
        /// </summary>
        public int iRankId
        {
            get { return _iRankId; }
            set { _iRankId = value; }
        }

        /// <summary>
        /// 入口icon
        /// </summary>
        private string _sEnterIcon = "";

        /// <summary>
        /// 入口icon
        /// </summary>
        public string sEnterIcon
        {
            get { return _sEnterIcon; }
            set { _sEnterIcon = value; }
        }

        /// <summary>
        /// 活动入口名称
        /// </summary>
        private string _sEnterName = "";

        /// <summary>
        /// 活动入口名称
        /// </summary>
        public string sEnterName
        {
            get { return _sEnterName; }
            set { _sEnterName = value; }
        }

        /// <summary>
        /// 活动权重
        /// </summary>
        private int _iWeight = default(int);

        /// <summary>
        /// 活动权重
        /// </summary>
        public int iWeight
        {
            get { return _iWeight; }
            set { _iWeight = value; }
        }

        /// <summary>
        /// 页面位置
        /// </summary>
        private int _iIconPage = default(int);

        /// <summary>
        /// 页面位置
        /// </summary>
        public int iIconPage
        {
            get { return _iIconPage; }
            set { _iIconPage = value; }
        }

        /// <summary>
        /// 跳转链接
        /// </summary>
        private string _sJumpUrl = "";

        /// <summary>
        /// 跳转链接
        /// </summary>
        public string sJumpUrl
        {
            get { return _sJumpUrl; }
            set { _sJumpUrl = value; }
        }

        /// <summary>
        /// Writes the six fields in tag order. The three strings go through the overload with a
        /// third false argument, while the three ints use the two-argument overload.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRankId, 0);
            // The strings start as empty rather than null, so an entry built without setting icon,
            // name or link writes empty text for them unless a caller assigned null.
            _os.Write(this.sEnterIcon, 1, false);
            _os.Write(this.sEnterName, 2, false);
            _os.Write(this.iWeight, 3);
            _os.Write(this.iIconPage, 4);
            _os.Write(this.sJumpUrl, 5, false);
        }

        /// <summary>
        /// Each field is read back under the tag WriteTo used for it, passing its current value and
        /// false. A tag changed here without the matching WriteTo line would put one field's data
        /// into another property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iRankId = (int)_is.Read(this.iRankId, 0, false);
            this.sEnterIcon = (string)_is.Read(this.sEnterIcon, 1, false);
            this.sEnterName = (string)_is.Read(this.sEnterName, 2, false);
            this.iWeight = (int)_is.Read(this.iWeight, 3, false);
            this.iIconPage = (int)_is.Read(this.iIconPage, 4, false);
            this.sJumpUrl = (string)_is.Read(this.sJumpUrl, 5, false);
        }

        /// <summary>
        /// Prints each field labelled with its property name at the given indent level, in the same
        /// order as the tags.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRankId, "iRankId");
            _ds.Display(this.sEnterIcon, "sEnterIcon");
            _ds.Display(this.sEnterName, "sEnterName");
            _ds.Display(this.iWeight, "iWeight");
            _ds.Display(this.iIconPage, "iIconPage");
            _ds.Display(this.sJumpUrl, "sJumpUrl");
        }
    }
}
