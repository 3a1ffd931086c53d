using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 分类信息
    /// </summary>
    public sealed class CategoryInfoV2 : JceStruct
    {
        /// <summary>
        /// The V2 form of CategoryInfo, with identical tags 0 to 3. Only the list under tag 2
        /// changes, holding GameChangeInfoV2 items in place of GameChangeInfo.
        /// </summary>
        public CategoryInfoV2()
        {
        }

        /// <summary>
        /// 分类ID
        /// </summary>
        private int _iCategoryId;
        public int iCategoryId
        {
            get { return _iCategoryId; }
            set { _iCategoryId = value; }
        }
        /// <summary>
        /// 分类名称
        /// </summary>
        private string _sCategoryName = "";
        public string sCategoryName
        {
            get { return _sCategoryName; }
            set { _sCategoryName = value; }
        }
        /// <summary>
        /// 分类下的轮播游戏列表
        /// </summary>
        public List<GameChangeInfoV2> vCategoryGameList
        {
            get;
            set;
        }
        /// <summary>
        /// 分类图片URL
        /// </summary>
        private string _sImageUrl = "";
        public string sImageUrl
        {
            get { return _sImageUrl; }
            set { _sImageUrl = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCategoryId, 0);
            _os.Write(this.sCategoryName, 1, true);
            _os.Write((object)this.vCategoryGameList, 2);
            _os.Write(this.sImageUrl, 3, true);
        }

        /// <summary>
        /// Each tag is optional. An absent tag 2 keeps the prior list, which is null on a fresh
        /// instance, and a different runtime type there makes the cast throw InvalidCastException.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iCategoryId = _is.Read(this.iCategoryId, 0, false);
            this.sCategoryName = _is.Read(this.sCategoryName, 1, false);
            this.vCategoryGameList = (List<GameChangeInfoV2>)_is.Read(this.vCategoryGameList, 2, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iCategoryId, "iCategoryId");
            _ds.Display(this.sCategoryName, "sCategoryName");
            _ds.Display(this.vCategoryGameList, "vCategoryGameList");
            _ds.Display(this.sImageUrl, "sImageUrl");
        }
    }
}
